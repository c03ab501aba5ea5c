/*
 * Gives a DataGridView property a modal design-time editor by reusing the Windows Forms designer's
 * own column collection dialog, which is reached through reflection because the dialog type, its
 * constructor and its SetLiveDataGridView method are non-public. EditValue builds the dialog once,
 * points it at the grid being edited, and shows it inside a designer transaction. The transaction
 * commits when the dialog returns OK and is cancelled otherwise. The grid's site is swapped for
 * the hosting user control's site while the dialog is open.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion Using Directives

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    internal class WelretecDataGridViewColumnCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Created on the first EditValue call that gets past the service checks, then reused by
        /// every later edit through this editor instance.
        /// </summary>
        private Form dialog;


        /// <summary>
        /// Loads the assembly that holds ControlDesigner, finds the dialog type by its full name,
        /// and calls its first non-public instance constructor with the service provider as the
        /// only argument.
        /// </summary>
        private static Form CreateDataGridViewColumnCollectionDialog(IServiceProvider provider)
        {
            Assembly windowsFormsAssembly = Assembly.Load(typeof(ControlDesigner).Assembly.ToString());
            Type dialogType = windowsFormsAssembly.GetType("System.Windows.Forms.Design.DataGridViewColumnCollectionDialog");
            ConstructorInfo cInfo = dialogType.GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)[0];
            return (Form)cInfo.Invoke(new object[] { provider });
        }


        public static void SetLiveDataGridView(Form form, DataGridView grid)
        {
            MethodInfo theMethod = form.GetType().GetMethod("SetLiveDataGridView", BindingFlags.NonPublic | BindingFlags.Instance);
            theMethod.Invoke(form, new object[] { grid });
        }


        #region UITypeEditor Implementation

        /// <summary>
        /// Always returns the value it was given, because the dialog edits the grid's columns in
        /// place. A missing service, a null instance or a value that is not a DataGridView skips
        /// the dialog.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider == null) return value;

            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc == null || context.Instance == null) return value;

            IDesignerHost host = (IDesignerHost)provider.GetService(typeof(IDesignerHost));
            if (host == null) return value;

            if (dialog == null) dialog = CreateDataGridViewColumnCollectionDialog(provider);

            DataGridView grid = value as DataGridView;
            if (grid == null) return value;

            ISite site = grid.Site;
            // context.Instance is cast to UserControl, so the edited property must belong to one.
            grid.Site = ((UserControl)context.Instance).Site; // needed so that runtime-check succeeds.
            SetLiveDataGridView(dialog, grid);

            // Launch the dialog under a transaction.
            using (DesignerTransaction transaction = host.CreateTransaction("DataGridViewColumnCollectionTransaction"))
            {
                if (edSvc.ShowDialog(dialog) == DialogResult.OK) transaction.Commit();
                else transaction.Cancel();
            }

            // Puts the grid's own site back once the transaction has ended.
            grid.Site = site;

            return value;
        }


        /// <summary>
        /// Modal makes the property grid show a button that opens EditValue's dialog.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

        #endregion UITypeEditor Implementation
    }

}
