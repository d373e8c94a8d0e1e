namespace Dravidor.Business {
    /// <summary>
    /// Non-generic handle on a FlagsDictionary&lt;T&gt;, whatever its key type.
    /// </summary>
    public interface IFlagsDictionary {
    }
}
