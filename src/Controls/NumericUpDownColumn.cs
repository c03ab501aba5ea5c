using System;
using System.Windows.Forms;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// A DataGridViewColumn that logically contains cells which host NumericUpDown controls.
    /// </summary>
    public class NumericUpDownColumn : DataGridViewColumn
    {
        public NumericUpDownColumn()
            : base(new NumericUpDownCell())
        {
            CellTemplate = new NumericUpDownCell();
        }
    }


    /// <summary>
    /// A DataGridViewCell that can host a NumericUpDown control.
    /// </summary>
    public class NumericUpDownCell : DataGridViewTextBoxCell
    {

        public override Type EditType
        {
            get
            {
                // Return the type of the editing contol that NumericUpDownCell uses.
                return typeof(NumericUpDownEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                // Return the type of the value that NumericUpDownCell contains.

                return typeof(decimal);
            }
        }

        /// <summary>
        /// This is a boxed int, not a decimal, which is why InitializeEditingControl converts Int32
        /// values.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                // Use zero as the default value.
                return 0;
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public NumericUpDownCell() : base() { }   

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The cast holds because EditType names this control type.
            NumericUpDownEditingControl ctl = (NumericUpDownEditingControl)DataGridView.EditingControl;

            // The format is rebuilt from "#" on every edit, so it does not grow. With 2 decimal
            // places it becomes "#.##", and with 0 it stays "#", which shows zero as empty text.
            Style.Format = "#";
            for (int i = 0; i < ctl.DecimalPlaces; i++) Style.Format += (i == 0 ? ".#" : "#");

            // The value might be of type Int32 and if so it needs to be converted to decimal.
            ctl.Value = (this.Value == null) ? ctl.Minimum : (this.Value is int) ? (decimal)(int)this.Value : (decimal)this.Value;
        }
    }
}
