namespace Dravidor.Cooperative.Business
{
    /// <summary>
    /// What a generic object (or a set of values of a generic class's properties) belongs to;
    /// stored with the values.
    /// </summary>
    public enum GenericObjectType
    {
        Project = 0,
        ProjectExtendedData = 100,
        BorderExtendedData = 101,
    }
}
