/// <summary>
/// Helps the designer locate embedded toolbox resources for this assembly.
/// </summary>
internal class resfinder
{
}
