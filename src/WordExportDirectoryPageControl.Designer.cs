namespace WordExportPlugin
{
    partial class WordExportDirectoryPageControl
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
            this.Exportbutton = new System.Windows.Forms.Button();
            this.ExportLoctextBox = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Exportbutton
            // 
            this.Exportbutton.Location = new System.Drawing.Point(338, 67);
            this.Exportbutton.Name = "Exportbutton";
            this.Exportbutton.Size = new System.Drawing.Size(75, 23);
            this.Exportbutton.TabIndex = 33;
            this.Exportbutton.Text = "Select";
            this.Exportbutton.UseVisualStyleBackColor = true;
            this.Exportbutton.Click += new System.EventHandler(this.Exportbutton_Click);
            // 
            // ExportLoctextBox
            // 
            this.ExportLoctextBox.Enabled = false;
            this.ExportLoctextBox.Location = new System.Drawing.Point(13, 69);
            this.ExportLoctextBox.Name = "ExportLoctextBox";
            this.ExportLoctextBox.Size = new System.Drawing.Size(305, 20);
            this.ExportLoctextBox.TabIndex = 32;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(285, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Select the directory where the documents must be created:";
            // 
            // WordExportDirectoryPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Exportbutton);
            this.Controls.Add(this.ExportLoctextBox);
            this.Name = "WordExportDirectoryPageControl";
            this.Size = new System.Drawing.Size(457, 433);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button Exportbutton;
        private System.Windows.Forms.TextBox ExportLoctextBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label label1;
    }
}
