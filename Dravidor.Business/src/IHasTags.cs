namespace Dravidor.Business
{
    /// <summary>
    /// Uses "IHasTagsExtensions" extension class
    /// </summary>
    public interface IHasTags
    {
        /// <summary>
        /// Comma-separated tags, read and written through IHasTagsExtensions.
        /// </summary>
        string Tags { get; set; }
    }
}
