namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    partial class WelretecPropertyGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Navigate through my code  

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.pgGrid = new System.Windows.Forms.PropertyGrid();
            this.tsOptions = new Elrorio.Windows.Tools.ObteLor.Controls.ObteLortrip();
            this.butCategorized = new System.Windows.Forms.ToolStripButton();
            this.butAlphabetical = new System.Windows.Forms.ToolStripButton();
            this.tsOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgGrid
            // 
            this.pgGrid.CategoryForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pgGrid.CommandsForeColor = System.Drawing.SystemColors.ControlText;
            this.pgGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgGrid.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pgGrid.LineColor = System.Drawing.SystemColors.ControlLight;
            this.pgGrid.Location = new System.Drawing.Point(1, 36);
            this.pgGrid.Name = "pgGrid";
            this.pgGrid.Size = new System.Drawing.Size(128, 120);
            this.pgGrid.TabIndex = 0;
            this.pgGrid.ToolbarVisible = false;
            this.pgGrid.UseCompatibleTextRendering = true;
            this.pgGrid.ViewForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // tsOptions
            // 
            this.tsOptions.AutoSize = false;
            this.tsOptions.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsOptions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butCategorized,
            this.butAlphabetical});
            this.tsOptions.Location = new System.Drawing.Point(1, 1);
            this.tsOptions.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tsOptions.Name = "tsOptions";
            this.tsOptions.Padding = new System.Windows.Forms.Padding(3, 1, 1, 0);
            this.tsOptions.Size = new System.Drawing.Size(128, 35);
            this.tsOptions.TabIndex = 1;
            this.tsOptions.Text = "toolStrip1";
            // 
            // butCategorized
            // 
            this.butCategorized.Checked = true;
            this.butCategorized.CheckState = System.Windows.Forms.CheckState.Checked;
            this.butCategorized.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butCategorized.Image = ((System.Drawing.Image)(Elrorio.Windows.Tools.ObteLor.Properties.Resources.sort_category));
            this.butCategorized.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butCategorized.Margin = new System.Windows.Forms.Padding(2, 2, 0, 10);
            this.butCategorized.Name = "butCategorized";
            this.butCategorized.Size = new System.Drawing.Size(23, 22);
            this.butCategorized.Text = "toolStripButton1";
            this.butCategorized.ToolTipText = "Categorized";
            this.butCategorized.Click += new System.EventHandler(this.tsb_Categorized_Click);
            // 
            // butAlphabetical
            // 
            this.butAlphabetical.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butAlphabetical.Image = ((System.Drawing.Image)(Elrorio.Windows.Tools.ObteLor.Properties.Resources.sort_alphabet));
            this.butAlphabetical.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butAlphabetical.Margin = new System.Windows.Forms.Padding(2, 2, 0, 10);
            this.butAlphabetical.Name = "butAlphabetical";
            this.butAlphabetical.Size = new System.Drawing.Size(23, 22);
            this.butAlphabetical.Text = "toolStripButton2";
            this.butAlphabetical.ToolTipText = "Alphabetical";
            this.butAlphabetical.Click += new System.EventHandler(this.tsb_Alphabetical_Click);
            // 
            // LORVARAPropertyGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pgGrid);
            this.Controls.Add(this.tsOptions);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "LORVARAPropertyGrid";
            this.Padding = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.Size = new System.Drawing.Size(130, 156);
            this.tsOptions.ResumeLayout(false);
            this.tsOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PropertyGrid pgGrid;
        private ObteLortrip tsOptions;
        private System.Windows.Forms.ToolStripButton butCategorized;
        private System.Windows.Forms.ToolStripButton butAlphabetical;
    }
}
