using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// Represents a Windows Control that a combination of both, a <see cref="WelretecNumericUpDown"/> and <see cref="ToolStripControlHost"/> control.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class ObteLortripNumericUpDown : ObteLortripControlHost
    {
        #region Constructor
        /// <summary>Initializes a new instance of the <see cref="ObteLortripNumericUpDown"/> class.</summary>
        public ObteLortripNumericUpDown()
            : base(new WelretecNumericUpDown())
        {
        }
        #endregion

        #region Events
        /// <summary>Occurs when value is changed on the control.</summary>
        /// <filterpriority>1</filterpriority>
        public event EventHandler ValueChanged;
        #endregion

        #region Event Overrides

        /// <summary>
        /// Subscribes events from the hosted control to raise events on the <see cref="ToolStripItem"/>.
        /// </summary>
        /// <param name="control">The hosted control whose events are subscribed.</param>
        protected override void OnSubscribeControlEvents(Control control)
        {
            // Runs when the hosted control's events are hooked up. The base call comes first, so
            // its own subscriptions are kept.
            base.OnSubscribeControlEvents(control);
            // The cast assumes the hosted control is the WelretecNumericUpDown created in the
            // constructor. Any other control here throws InvalidCastException.
            WelretecNumericUpDown nudToWatch = (WelretecNumericUpDown)control;
            nudToWatch.ValueChanged += new System.EventHandler(OnValueChanged);
        }
        /// <summary>
        /// Unsubscribes events from the hosted control.
        /// </summary>
        /// <param name="control">The hosted control whose events are unsubscribed.</param>
        protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);
            WelretecNumericUpDown nudEvents = (WelretecNumericUpDown)control;
            // A newly created delegate still removes the earlier subscription, because delegates
            // compare equal when target and method match.
            nudEvents.ValueChanged -= new System.EventHandler(OnValueChanged);
        }
        #endregion

        #region Event Handlers
        private void OnValueChanged(object sender, System.EventArgs e)
        {
            // Call our own ValueChanged Event
            if (ValueChanged != null)
            {
                // Re-raises with this item as sender so handlers see the tool strip item rather
                // than the inner spinner. The original event args are passed through unchanged.
                ValueChanged(this, e);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>Required designer variable.</summary>
        private IContainer components = null;

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="ObteLortripNumericUpDown"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Properties
        /// <summary>Gets the <see cref="WelretecNumericUpDown"/> control.</summary>
        /// <value>The <see cref="WelretecNumericUpDown"/> control.</value>
        public WelretecNumericUpDown NumericUpDownControl
        {
            get
            {
                // Returns null if the hosted control is not a WelretecNumericUpDown. Every property
                // below then throws NullReferenceException.
                return Control as WelretecNumericUpDown;
            }
        }

        /// <summary>
        /// Gets or sets the value assigned to the up-down control.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Decimal"/> value representing the number assigned to the spin box.
        /// </returns>
        /// <PermissionSet><IPermission type="System.Diagnostics.PerformanceCounterPermission, System, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1"/><IPermission type="System.Security.Permissions.EnvironmentPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Unrestricted="true"/><IPermission type="System.Security.Permissions.FileDialogPermission, System, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Unrestricted="true"/><IPermission type="System.Security.Permissions.FileIOPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Unrestricted="true"/><IPermission type="System.Diagnostics.PerformanceCounterPermission, System, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1"/><IPermission type="System.Security.Permissions.UIPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Window="AllWindows"/></PermissionSet>
        public decimal Value
        {
            get
            {
                // Value, Maximum, Minimum, DecimalPlaces and Increment forward to the hosted
                // spinner with no checks of their own. Range errors come from the spinner itself.
                return NumericUpDownControl.Value;
            }
            set
            {
                NumericUpDownControl.Value = value;
            }
        }
        /// <summary>
        /// Gets or sets the maximum value for the numeric up-down control.
        /// </summary>
        /// <returns>
        /// The maximum value for the control. The default is 100.
        /// </returns>
        public decimal Maximum
        {
            get
            {
                return NumericUpDownControl.Maximum;
            }
            set
            {
                NumericUpDownControl.Maximum = value;
            }
        }
        /// <summary>
        /// Gets or sets the minimum value for the numeric up-down control.
        /// </summary>
        /// <returns>
        /// The minimum value for the control. The default is 0.
        /// </returns>
        public decimal Minimum
        {
            get
            {
                return NumericUpDownControl.Minimum;
            }
            set
            {
                NumericUpDownControl.Minimum = value;
            }
        }
        /// <summary>
        /// Gets or sets the number of decimal places to display in the up-down control.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Int32"/> value representing the number of decimal places to display in the up-down control.
        /// </returns>
        /// <PermissionSet><IPermission type="System.Diagnostics.PerformanceCounterPermission, System, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1"/><IPermission type="System.Security.Permissions.EnvironmentPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Unrestricted="true"/><IPermission type="System.Security.Permissions.FileDialogPermission, System, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Unrestricted="true"/><IPermission type="System.Security.Permissions.FileIOPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Unrestricted="true"/><IPermission type="System.Diagnostics.PerformanceCounterPermission, System, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1"/><IPermission type="System.Security.Permissions.UIPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Window="AllWindows"/></PermissionSet>
        public int DecimalPlaces
        {
            get
            {
                return NumericUpDownControl.DecimalPlaces;
            }
            set
            {
                NumericUpDownControl.DecimalPlaces = value;
            }
        }
        /// <summary>
        /// Gets or sets the value to increment or decrement the numeric up-down control when the up or down buttons are clicked.
        /// </summary>
        /// <returns>
        /// The value to increment or decrement the control when the up and down buttons are clicked. The default is 1.
        /// </returns>
        public decimal Increment
        {
            get
            {
                return NumericUpDownControl.Increment;
            }
            set
            {
                NumericUpDownControl.Increment = value;
            }
        }
        #endregion
    }
}
