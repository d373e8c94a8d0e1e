/*
 * Shows a chosen text in place of the number whenever the current value has an entry in
 * DisplayValues, and otherwise shows the normal number text. AddDisplayValue stores a text under a
 * key that GetKey builds from the value, then refreshes the box. UpdateEditText looks up the
 * current value through the same key. UpButton and DownButton raise UpDownClicked after the base
 * step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace System.Windows.Forms
{
    public class CtlNumericUpDownDisplayValue : NumericUpDown
    {

        public CtlNumericUpDownDisplayValue()
        {
            this.DisplayValues = new Dictionary<string, string>();
        }

        [Browsable(false)]
        public Dictionary<string, string> DisplayValues { get; private set; }

        public void AddDisplayValue(string display, decimal value)
        {
            // Dictionary.Add throws when this value's key already has a text, so each value can
            // carry only one display text.
            DisplayValues.Add(GetKey(value), display);
            this.UpdateEditText();
        }

        protected override void UpdateEditText()
        {
            // DisplayValues is assigned only in this constructor's body, which runs after the base
            // constructor, so any call made before then finds it null and does nothing.
            if (DisplayValues == null) return;
            string key = GetKey(Value);
            string displayValue = null;
            if (DisplayValues.TryGetValue(key, out displayValue))
                Text = displayValue;
            else
                base.UpdateEditText();
        }

        /// <summary>
        /// The fixed ten-decimal format makes 1, 1.0 and 1.00m all give "1.0000000000", so a value
        /// matches its entry however many decimals it was written with.
        /// </summary>
        protected static string GetKey(decimal value)
        {
            // Got to be consistent on the number of decimal points
            return value.ToString("0.0000000000");
        }

        /// <summary>
        /// Reverse lookup: returns the key of the first entry whose text equals displayValue, or
        /// null when there are no entries or none match.
        /// </summary>
        protected string GetKey(string displayValue)
        {
            if (DisplayValues == null) return null;
            if (DisplayValues.Count == 0) return null;
            foreach (var item in DisplayValues)
            {
                if (item.Value == displayValue) return item.Key;
            }
            return null;
        }

        public override void UpButton()
        {
            base.UpButton();
            OnUpDownClicked();
        }

        public override void DownButton()
        {
            base.DownButton();
            OnUpDownClicked();
        }

        public event EventHandler UpDownClicked;

        protected virtual void OnUpDownClicked()
        {
            if (UpDownClicked != null) UpDownClicked(this, EventArgs.Empty);
        }

    }
}
