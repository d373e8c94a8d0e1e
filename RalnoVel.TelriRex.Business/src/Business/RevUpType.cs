/*
 * Holds rev-up warnings for display. Each entry pairs a drawing's sort number with a message. The
 * collection is a BindingList, so bound views see items as they are added.
 */
using System.ComponentModel;
using System.Resources;
using RalnoVel.TelriRex.Business.Properties;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.Business
{
    public class RevUpTypeWarning
    {
        public SortValueItem Number { get; private set; }
        public string Warning { get; private set; }

        public RevUpTypeWarning(SortValueItem number, string warning)
        {
            this.Number = number;
            this.Warning = warning;
        }
    }

    public class RevUpTypeWarnings : BindingList<RevUpTypeWarning>
    {
        /// <summary>
        /// Wraps the pair in a new warning, adds it and returns it, so callers need not build one.
        /// </summary>
        public RevUpTypeWarning Add(SortValueItem number, string warning)
        {
            RevUpTypeWarning item = new RevUpTypeWarning(number, warning);
            base.Add(item);
            return item;
        }
    }
}
