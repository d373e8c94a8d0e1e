namespace RalnoVel.TelriRex.DalEf
{
    /// <summary>
    /// Value class for a single string 
    /// </summary>
    public class StringValue
    {
        /// <summary>
        /// Return value.
        /// </summary>
        public string Value { get; set; }
    }
}
