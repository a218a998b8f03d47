using System.Windows.Forms;

namespace BRATEVEL.Common
{
    class ControlHelpers
    {
        /// <summary>
        /// progChange is true only while this method sets the control, so change handlers can
        /// ignore programmatic updates. The range is widened, then the value is set, then the range
        /// is narrowed, because Value must lie within Minimum..Maximum at every assignment.
        /// </summary>
        public static void SetupUpDownControl(NumericUpDown numericUpDown, decimal minValue, decimal maxValue, decimal value, ref bool progChange)
        {
            progChange = true;

            //check min and max are in order
            if (maxValue < minValue)
                maxValue = minValue;

            //cap value
            if (value < minValue)
                value = minValue;

            if (value > maxValue)
                value = maxValue;

            // enlarge control maxmin if needed so new values can be set
            if (minValue < numericUpDown.Minimum)
                numericUpDown.Minimum = minValue;

            if (maxValue > numericUpDown.Maximum)
                numericUpDown.Maximum = maxValue;

            // First set valule while max and min are potentially bigger, wrong way around will cause exception
            numericUpDown.Value = value;

            // Now set max min correctly
            numericUpDown.Minimum = minValue;
            numericUpDown.Maximum = maxValue;

            progChange = false;
        }

        /// <summary>
        /// Clamps to the control's current range rather than changing it, since the Value setter
        /// throws outside Minimum..Maximum.
        /// </summary>
        public static void SetupUpDownControlValue(NumericUpDown numericUpDown, decimal value)
        {

            //cap value
            if (value < numericUpDown.Minimum)
                numericUpDown.Value = numericUpDown.Minimum;
            else
            if (value > numericUpDown.Maximum)
                numericUpDown.Value = numericUpDown.Maximum;
            else
                numericUpDown.Value = value;
        }
    }
}
