// Stand-in for Keyoti.RapidSpell.ComClientInteropSupport, which takes the product key. The
// stand-in checks no key: the key is kept and nothing is unlocked by it.
using System;

namespace Keyoti.RapidSpell
{
    [Obsolete("COM client support.")]
    public class ComClientInteropSupport
    {
        public string Key { get; set; }
    }
}
