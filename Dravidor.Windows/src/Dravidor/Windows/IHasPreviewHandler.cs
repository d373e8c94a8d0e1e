namespace Dravidor.Windows
{
    /// <summary>
    /// A control or form that gives the files its CtlPreviewHandler previews.
    /// </summary>
    public interface IHasPreviewHandler
    {
        string[] GetFileNames(CtlPreviewHandler ctlPreviewHandler);
    }
}
