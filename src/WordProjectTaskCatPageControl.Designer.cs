namespace WordExportPlugin
{
    partial class WordProjectTaskCatPageControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ClientProjectTaskcattreeView = new CompanyName1.ProgramName1.Objects.Controls.ClientProjectTaskCategorySelectTreeviewControl();
            this.Selectlabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ClientProjectTaskcattreeView
            // 
            this.ClientProjectTaskcattreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ClientProjectTaskcattreeView.Location = new System.Drawing.Point(0, 46);
            this.ClientProjectTaskcattreeView.Name = "ClientProjectTaskcattreeView";
            this.ClientProjectTaskcattreeView.Size = new System.Drawing.Size(395, 300);
            this.ClientProjectTaskcattreeView.TabIndex = 38;
            this.ClientProjectTaskcattreeView.nodeCheckBox.CheckStateChanged += new System.EventHandler<Aga.Controls.Tree.TreePathEventArgs>(this.nodeCheckBox_Changed);
            // 
            // Selectlabel
            // 
            this.Selectlabel.AutoSize = true;
            this.Selectlabel.Location = new System.Drawing.Point(14, 30);
            this.Selectlabel.Name = "Selectlabel";
            this.Selectlabel.Size = new System.Drawing.Size(391, 13);
            this.Selectlabel.TabIndex = 39;
            this.Selectlabel.Text = "Here comes the text what the user has to select . Please Select the task category";
            // 
            // WordProjectTaskCatPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Selectlabel);
            this.Controls.Add(this.ClientProjectTaskcattreeView);
            this.Name = "WordProjectTaskCatPageControl";
            this.Size = new System.Drawing.Size(395, 346);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CompanyName1.ProgramName1.Objects.Controls.ClientProjectTaskCategorySelectTreeviewControl ClientProjectTaskcattreeView;
        private System.Windows.Forms.Label Selectlabel;
    }
}
