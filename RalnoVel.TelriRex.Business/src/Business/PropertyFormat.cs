/*
 * Child business object describing how to build a generated text value from ordered parts, with an
 * optional maximum length. It round-trips through a newline-separated string. Child_Fetch reads an
 * optional "MaximumLength: " line and hands the other lines to PropertyFormatParts, and ToString
 * writes the same layout back. Generate joins each sorted part's output, cuts it to the maximum
 * length, and asks NumberGenerator for another value when the result already exists. Parts is
 * lazy-loaded, and saving pushes it through the data portal only once it is loaded.
 */
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class PropertyFormat : BusinessBaseMgd<PropertyFormat>
    {
        /// <summary>
        /// Used both to split the stored text and to join lines in ToString, so the two directions
        /// agree.
        /// </summary>
        private const string LINE_SEPARATOR = "\n";
        private const string MAXIMUM_LENGTH = "MaximumLength: ";

        #region Property Names

        public static readonly PropertyInfo<bool> HasMaximumLengthProperty = RegisterProperty<bool>(p => p.HasMaximumLength, StringsBiz.MaximumLength);
        public bool HasMaximumLength
        {
            get { return GetProperty(HasMaximumLengthProperty); }
            set { SetProperty(HasMaximumLengthProperty, value); }
        }

        public static readonly PropertyInfo<int> MaximumLengthProperty = RegisterProperty<int>(p => p.MaximumLength, StringsBiz.MaximumLength);
        public int MaximumLength
        {
            get { return GetProperty(MaximumLengthProperty); }
            set { SetProperty(MaximumLengthProperty, value); }
        }

        /// <summary>
        /// Only the first line with the prefix is read, because the loop breaks after it whether or
        /// not the number parses. Example: "MaximumLength: 12 " trims to "12" and sets 12, while
        /// "MaximumLength: abc" leaves HasMaximumLength at false. BypassPropertyChecks sets the
        /// values without authorization or rule checks.
        /// </summary>
        private void LoadMaximumLength(string[] lines)
        {
            foreach (var line in lines)
                if (line.StartsWith(MAXIMUM_LENGTH))
                {
                    string s = line.Substring(MAXIMUM_LENGTH.Length).Trim();
                    if (s != string.Empty)
                    {
                        int i;
                        if (int.TryParse(s, out i))
                        {
                            using (this.BypassPropertyChecks)
                            {
                                this.HasMaximumLength = true;
                                this.MaximumLength = i;
                            }
                        }
                    }

                    break;
                }
        }

        #endregion Property Names

        #region Display Value

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Output mirrors the Child_Fetch input: the maximum-length line first when set, then
            // each sorted part's string, with separators only after content already written.
            // Example: a length of 10 with parts A and B gives "MaximumLength: 10\nA\nB". With no
            // length it gives "A\nB".
            string ret = string.Empty;

            using (this.BypassPropertyChecks)
            {
                if (HasMaximumLength)
                    ret += MAXIMUM_LENGTH + MaximumLength.ToString();

                foreach (PropertyFormatPart part in Parts.GetSortedItems())
                {
                    if (ret != string.Empty)
                        ret += LINE_SEPARATOR;

                    ret += part.ToPartString();
                }
            }

            return ret;
        }

        #endregion Display Value

        #region Child Collections

        /// <summary>
        /// LazyLoad keeps the field empty until it is first read. At that point NewParts supplies
        /// an empty collection, unless Child_Fetch already loaded one.
        /// </summary>
        public static readonly PropertyInfo<PropertyFormatParts> PartsProperty = RegisterProperty<PropertyFormatParts>(p => p.Parts, StringsCtb.Parts, RelationshipTypes.LazyLoad);
        public PropertyFormatParts Parts
        {
            get
            {
                return LazyGetProperty(PartsProperty, PropertyFormatParts.NewParts);
            }
            private set
            {
                LoadProperty(PartsProperty, value);
            }
        }

        /// <summary>
        /// Drops every line with the maximum-length prefix, not just the first, so none reach the
        /// parts parser. All other lines, empty ones included, are kept in order.
        /// </summary>
        private string[] GetParts(string[] lines)
        {
            List<string> temp = new List<string>();

            foreach (var line in lines)
            {
                if (line.StartsWith(MAXIMUM_LENGTH))
                    continue;
                else
                    temp.Add(line);
            }

            return temp.ToArray();
        }

        #endregion Child Collections

        #region Business

        public string Generate(string projectNumber, string category, IEnumerable<string> existingValues)
        {
            StringBuilder sb = new StringBuilder();

            // Splits the category path on backslashes and drops empty pieces, so a path like A\B\
            // yields the levels A and B. A null category throws here.
            string[] levels = category.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

            // Each part receives the full level array and appends its piece in sort order.
            foreach (PropertyFormatPart part in Parts.GetSortedItems())
            {
                string temp = part.Generate(projectNumber, levels);
                sb.Append(temp);
            }

            string ret = sb.ToString();

            using (this.BypassPropertyChecks)
            {
                // The length cap is applied before the existence check, so the truncated value is
                // the one compared and renumbered.
                if (HasMaximumLength)
                    ret = ret.SubstringIfLonger(MaximumLength);

                // A null list skips the check. Otherwise an exact match hands the value and all
                // existing values to NumberGenerator.GetNextNumber.
                if (existingValues != null)
                {
                    if (existingValues.Contains(ret))
                        ret = NumberGenerator.GetNextNumber(ret, existingValues);
                }
            }

            return ret;
        }

        #endregion Business

        #region Factory Methods

        /// <summary>
        /// Internal, so the child data portal calls here come only from code in this assembly.
        /// </summary>
        internal static PropertyFormat NewPropertyFormat()
        {
            return DataPortal.CreateChild<PropertyFormat>();
        }

        internal static PropertyFormat GetPropertyFormat(string value)
        {
            return DataPortal.FetchChild<PropertyFormat>(value);
        }

        private void Child_Fetch(string value)
        {
            // Splits on '\n' alone. An empty string gives a single empty line, which is then
            // passed to the parts.
            var lines = value.Split(LINE_SEPARATOR.ToCharArray());

            LoadMaximumLength(lines);

            string[] temp = GetParts(lines);

            // Loading the property directly marks Parts as present, so UpdateChildren will save
            // it.
            LoadProperty(PartsProperty, PropertyFormatParts.GetParts(temp));
        }

        private void Child_Insert()
        {
            UpdateChildren();
        }

        private void Child_Update()
        {
            UpdateChildren();
        }

        /// <summary>
        /// Insert and update do the same thing and save only the parts. FieldExists is false while
        /// Parts has never been read or loaded, so a save does not create an empty collection just
        /// to persist it.
        /// </summary>
        private void UpdateChildren()
        {
            if (FieldManager.FieldExists(PartsProperty))
                DataPortal.UpdateChild(ReadProperty(PartsProperty));
        }

        #endregion Factory Methods

        #region Friendly Names

        protected override string FriendlyNameSingular
        {
            get { return StringsCtb.PropertyFormat; }
        }

        protected override string FriendlyNamePlural
        {
            get { return StringsCtb.PropertyFormats; }
        }

        #endregion Friendly Names
    }
}
