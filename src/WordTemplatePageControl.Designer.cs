namespace WordExportPlugin
{
    partial class WordTemplatePageControl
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
            this.Templatebutton = new System.Windows.Forms.Button();
            this.TemplateFiletextBox = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Templatebutton
            // 
            this.Templatebutton.Location = new System.Drawing.Point(342, 68);
            this.Templatebutton.Name = "Templatebutton";
            this.Templatebutton.Size = new System.Drawing.Size(75, 23);
            this.Templatebutton.TabIndex = 32;
            this.Templatebutton.Text = "Select";
            this.Templatebutton.UseVisualStyleBackColor = true;
            this.Templatebutton.Click += new System.EventHandler(this.Templatebutton_Click);
            // 
            // TemplateFiletextBox
            // 
            this.TemplateFiletextBox.Enabled = false;
            this.TemplateFiletextBox.Location = new System.Drawing.Point(17, 70);
            this.TemplateFiletextBox.Name = "TemplateFiletextBox";
            this.TemplateFiletextBox.Size = new System.Drawing.Size(305, 20);
            this.TemplateFiletextBox.TabIndex = 31;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(331, 13);
            this.label1.TabIndex = 33;
            this.label1.Text = "Select the template word document to base the output document on.";
            // 
            // WordTemplatePageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Templatebutton);
            this.Controls.Add(this.TemplateFiletextBox);
            this.Name = "WordTemplatePageControl";
            this.Size = new System.Drawing.Size(462, 398);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button Templatebutton;
        private System.Windows.Forms.TextBox TemplateFiletextBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label label1;
    }
}
