/*
 * Filters keystrokes against the current culture's number format and rewrites the text whenever
 * focus arrives or leaves, rounding to the scale chosen for that state. Reads go through
 * NumericValue, which parses the text. Writes go through Format, the same routine focus changes
 * use, so zero handling and rounding are the same in both paths.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace GarveZa.lib.Alert
{
    /// <summary>
    /// A text box for a decimal number: it takes digits, one decimal separator and, with
    /// AllowNegative, a leading minus, up to NumericPrecision digits. The text shows
    /// NumericScaleOnFocus decimals while focused and NumericScaleOnLostFocus otherwise; without
    /// ZeroIsValid a zero shows as empty text.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private bool allowNegative = false;
        private bool zeroIsValid = false;
        /// <summary>
        /// This limit counts digits on both sides of the decimal separator.
        /// </summary>
        private uint precision = 18;
        private uint scaleOnFocus = 2;
        private uint scaleOnLostFocus = 2;

        public bool AllowNegative
        {
            get { return allowNegative; }
            set { allowNegative = value; }
        }

        public bool ZeroIsValid
        {
            get { return zeroIsValid; }
            set { zeroIsValid = value; }
        }

        public uint NumericPrecision
        {
            get { return precision; }
            set { precision = value; }
        }

        public uint NumericScaleOnFocus
        {
            get { return scaleOnFocus; }
            set { scaleOnFocus = value; }
        }

        public uint NumericScaleOnLostFocus
        {
            get { return scaleOnLostFocus; }
            set { scaleOnLostFocus = value; }
        }

        /// <summary>
        /// Text that is not a number reads as 0.
        /// </summary>
        public decimal NumericValue
        {
            get
            {
                decimal d;
                if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
                    return d;
                return 0m;
            }
            // The scale follows the focus at the moment of setting, so a value set while focused
            // shows NumericScaleOnFocus decimals.
            set { Text = Format(value, Focused ? scaleOnFocus : scaleOnLostFocus); }
        }

        private string Format(decimal value, uint scale)
        {
            if (value == 0m && !zeroIsValid)
                return "";
            // decimal.Round accepts at most 28 decimals, so the scale is capped for rounding,
            // while "F" still pads to the full scale. For example, 3.14159 at scale 2 gives
            // "3.14".
            return decimal.Round(value, (int)Math.Min(scale, 28u)).ToString("F" + scale, CultureInfo.CurrentCulture);
        }

        private void Reformat(uint scale)
        {
            Text = Format(NumericValue, scale);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Reformat(scaleOnFocus);
            base.OnGotFocus(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // Both Leave and LostFocus reformat. The second pass gives the same text, since the
            // text is already rounded.
            Reformat(scaleOnLostFocus);
            base.OnLeave(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Reformat(scaleOnLostFocus);
            base.OnLostFocus(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // The text around the selection, which the key replaces.
            string rest = Text.Remove(SelectionStart, SelectionLength);
            if (c == (char)Keys.Return)
                Reformat(scaleOnLostFocus);
            else if (char.IsDigit(c))
            {
                int digits = 0;
                foreach (char ch in rest)
                    if (char.IsDigit(ch))
                        digits++;
                // With precision 4, "12.34" and no selection already has 4 digits, so a digit is
                // refused. With the "4" selected, rest holds 3 digits and the digit is accepted.
                e.Handled = digits >= precision;
            }
            else if (c.ToString() == sep)
                e.Handled = scaleOnFocus == 0 || rest.Contains(sep);
            else if (c == '-')
                e.Handled = !allowNegative || SelectionStart != 0 || rest.Contains("-");
            else
                e.Handled = !char.IsControl(c);
            base.OnKeyPress(e);
        }
    }
}
