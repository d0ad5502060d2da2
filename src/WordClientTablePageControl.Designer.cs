namespace WordExportPlugin
{
    partial class WordClientTablePageControl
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
            this.label2 = new System.Windows.Forms.Label();
            this.TitlecheckBox = new System.Windows.Forms.CheckBox();
            this.propertiesSelectionControl = new ProgramName1Objects.PropertiesSelectionControl();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(271, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Select the Columns that will be visible in the Client Table";
            // 
            // TitlecheckBox
            // 
            this.TitlecheckBox.AutoSize = true;
            this.TitlecheckBox.Location = new System.Drawing.Point(7, 19);
            this.TitlecheckBox.Name = "TitlecheckBox";
            this.TitlecheckBox.Size = new System.Drawing.Size(79, 17);
            this.TitlecheckBox.TabIndex = 6;
            this.TitlecheckBox.Text = "Title Visible";
            this.TitlecheckBox.UseVisualStyleBackColor = true;
            // 
            // propertiesSelectionControl
            // 
            this.propertiesSelectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.propertiesSelectionControl.Location = new System.Drawing.Point(1, 55);
            this.propertiesSelectionControl.Name = "propertiesSelectionControl";
            this.propertiesSelectionControl.Size = new System.Drawing.Size(525, 348);
            this.propertiesSelectionControl.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(304, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Select if the Title should be visible at the top of the Client Table";
            // 
            // WordClientTablePageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TitlecheckBox);
            this.Controls.Add(this.propertiesSelectionControl);
            this.Controls.Add(this.label1);
            this.Name = "WordClientTablePageControl";
            this.Size = new System.Drawing.Size(526, 406);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox TitlecheckBox;
        private ProgramName1Objects.PropertiesSelectionControl propertiesSelectionControl;
        private System.Windows.Forms.Label label1;
    }
}
