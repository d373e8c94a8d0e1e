namespace Dravidor.Windows
{
    /// <summary>
    /// A form with a status strip (CtlStatus) that the process helpers of FormExtensions drive.
    /// </summary>
    public interface IHasCtlStatus
    {
        CtlStatus CtlStatus { get; }
    }
}
