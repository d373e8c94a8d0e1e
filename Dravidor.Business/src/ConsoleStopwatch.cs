namespace Dravidor.Business
{
    /// <summary>
    /// Creates an instance of this class to time how long it takes to execute code within a code block.
    /// </summary>
    public class ConsoleStopwatch : EasyStopwatch
    {
        /// <param name="message">What to mention on the console log</param>
        public ConsoleStopwatch(string message) : base(message, true)
        {
        }
    }
}
