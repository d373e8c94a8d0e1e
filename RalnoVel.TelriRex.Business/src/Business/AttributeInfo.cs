/*
 * Holds one read-only tag and prompt pair for display. Items are built through the internal
 * constructor by the list that loads them. ToString shows the tag alone, or the tag and prompt
 * joined by a dash.
 */
using System;
using Csla;
using Dravidor.Business;
using System.Linq.Expressions;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Read-only information for Attribute
    /// </summary>

    [Serializable()]
    public class AttributeInfo : CoreReadOnlyBase<AttributeInfo>
    {
        #region Business Properties

        public static readonly Csla.PropertyInfo<string> TagProperty =
            RP<string>(p => p.Tag, StringsBiz.Tag);
        public string Tag { get; private set; }

        public static readonly Csla.PropertyInfo<string> PromptProperty =
            RP<string>(p => p.Prompt, StringsBiz.Prompt);
        public string Prompt { get; private set; }

        #endregion

        #region Additional Properties

        /// <summary>
        /// Returns the item itself, so a binding that reads a value member gets the whole object
        /// rather than one field.
        /// </summary>
        public object Value { get { return this; } }

        #endregion

        #region Create Object

        /// <summary>
        /// Used by AttributeList when it fills itself from a tag-to-prompt dictionary.
        /// </summary>
        internal AttributeInfo(string tag, string prompt)
        {
            // Initialise an existing object.
            this.Tag = tag;
            this.Prompt = prompt;
        }
        
        public AttributeInfo()
        {
        }
        #endregion

        public override string ToString()
        {
            var value = this.Tag;

            // For tag "A" and prompt "B" the result is "A - B". An empty prompt leaves just "A".
            if (this.Prompt != string.Empty)
                value = value + " - " + this.Prompt;

            return value;
        }

        #region FriendlyName
        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.Attribute; }
        }
        
        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.Attributes; }
        }
        #endregion
    }
}
