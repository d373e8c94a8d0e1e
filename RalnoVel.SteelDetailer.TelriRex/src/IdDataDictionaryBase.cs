/*
 * Keys items by their Id; AddRange adds each item through Add, so a duplicate Id throws
 * ArgumentException.
 */
using Dravidor.Business;
using System.Collections.Generic;

namespace RalnoVel.SteelDetailer.TelriRex
{
    public class IdDataDictionaryBase<T> : Dictionary<System.Guid, T> where T : IHasId
    {
        public void AddRange(IEnumerable<T> range)
        {
            foreach (T value in range)
                Add(value.Id, value);
        }
    }
}
