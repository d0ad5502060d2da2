namespace WordExportPlugin
{
    partial class WordTaskCategoryTablePageControl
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
            this.label1 = new System.Windows.Forms.Label();
            this.propertiesSelectionControl = new ProgramName1Objects.PropertiesSelectionControl();
            this.TitlecheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(311, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select if the Title should be visible at the top of the Task Category Table";
            // 
            // propertiesSelectionControl
            // 
            this.propertiesSelectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.propertiesSelectionControl.Location = new System.Drawing.Point(-3, 56);
            this.propertiesSelectionControl.Name = "propertiesSelectionControl";
            this.propertiesSelectionControl.Size = new System.Drawing.Size(525, 348);
            this.propertiesSelectionControl.TabIndex = 1;
            // 
            // TitlecheckBox
            // 
            this.TitlecheckBox.AutoSize = true;
            this.TitlecheckBox.Location = new System.Drawing.Point(3, 20);
            this.TitlecheckBox.Name = "TitlecheckBox";
            this.TitlecheckBox.Size = new System.Drawing.Size(79, 17);
            this.TitlecheckBox.TabIndex = 2;
            this.TitlecheckBox.Text = "Title Visible";
            this.TitlecheckBox.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(278, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Select the Columns that will be visible in the Task Category Table";
            // 
            // WordTaskCategoryTablePageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TitlecheckBox);
            this.Controls.Add(this.propertiesSelectionControl);
            this.Controls.Add(this.label1);
            this.Name = "WordTaskCategoryTablePageControl";
            this.Size = new System.Drawing.Size(525, 406);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private ProgramName1Objects.PropertiesSelectionControl propertiesSelectionControl;
        private System.Windows.Forms.CheckBox TitlecheckBox;
        private System.Windows.Forms.Label label2;
    }
}
