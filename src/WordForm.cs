/*
 * A dialog where the user picks a date range and one Word export project before an export. The
 * constructor clones the given project list and fills a drop-down from the copy, selecting the
 * first entry if there is one. Pressing Ok records the drop-down's current item before the dialog
 * closes. The caller then reads the project, the two dates and the copied list through the getter
 * methods.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace WordExportPlugin
{
    /// <summary>
    /// Form to select the general options
    /// </summary>
    public partial class WordForm : Form
    {
        //Local Datamembers-----------------------------------------------------------
        private ComboBox WordExportProjectcomboBox;
        private CompanyName1.ProgramName1.Objects.DataStructures.ProjectList PList;
        /// <summary>
        /// Set only by the Ok click; it stays null after Cancel or when the list is empty.
        /// </summary>
        private WordExportProject SelectedWordExportProject;
        private WordExportProjectList WordExpProjectList;
        private Button Okbutton;
        private Button Cancelbutton;
        private Label label4;
        private Label label5;
        private DateTimePicker EnddateTimePicker;
        private DateTimePicker StartdateTimePicker;
        private System.ComponentModel.Container components = null;

        //Constructors----------------------------------------------------------------
        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="ProjList"></param>
        /// <param name="WordExpProjList"></param>
        public WordForm( CompanyName1.ProgramName1.Objects.DataStructures.ProjectList ProjList, WordExportPlugin.WordExportProjectList WordExpProjList )
        {
            try
            {
                InitializeComponent();
                PList = ProjList;
                // The drop-down is filled from this clone rather than from the list passed in.
                WordExpProjectList = WordExpProjList.Clone() as WordExportProjectList;
                SetWordExprojectCombobox();               
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }            
        }

        //Public methods-----------------------------------------------------------
        /// <summary>
        /// Get the used project export projects
        /// </summary>
        public WordExportProjectList GetWordExportProjectList()
        {
            // Returns the clone made in the constructor, not the list passed to it.
            return WordExpProjectList;
        }

        /// <summary>
        /// Get the selected word export project
        /// </summary>
        public WordExportProject GetWordExportProject()
        {
            return SelectedWordExportProject;
        }

        /// <summary>
        /// Fill the project combobox from the word export project list, set on the specified location
        /// </summary>
        /// <param name="SelectPosition">Position for the selected item</param>
        public void SetWordExprojectCombobox(int SelectPosition)
        {
            WordExportProjectcomboBox.Items.Clear();
            WordExportProjectcomboBox.Items.AddRange(WordExpProjectList.ToArray());
            // SelectPosition must be between 0 and the item count minus one; otherwise the indexer
            // throws, for example with position 0 on an empty list.
            WordExportProjectcomboBox.SelectedItem = WordExportProjectcomboBox.Items[SelectPosition];
        }

        /// <summary>
        /// Fill the project combobox from the word export project list
        /// </summary>
        public void SetWordExprojectCombobox()
        {
            WordExportProjectcomboBox.Items.Clear();
            WordExportProjectcomboBox.Items.AddRange(WordExpProjectList.ToArray());
            // The count check stops an empty list from throwing. The box is then left with no
            // selection, and Ok records null.
            if (WordExportProjectcomboBox.Items.Count > 0)
                WordExportProjectcomboBox.SelectedItem = WordExportProjectcomboBox.Items[0];
        }

        /// <summary>
        /// Get the selected start date
        /// </summary>
        public ValueType SelectedStartDate()
        {
            // The DateTime is returned boxed as ValueType, so callers must cast it back. Start and
            // end are read independently and are not compared with each other here.
            return StartdateTimePicker.Value;
        }

        /// <summary>
        /// Get the selected end date
        /// </summary>
        public ValueType SelectedEndDate()
        {
            return EnddateTimePicker.Value;
        }

        //Windows Form Designer generated code


        private void DisposeComponents()
        {
            if (components != null) 
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    // Base disposal runs in finally, so the form's handles are freed even when
                    // disposing the components fails.
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Okbutton = new System.Windows.Forms.Button();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.EnddateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.StartdateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.WordExportProjectcomboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // Okbutton
            // 
            this.Okbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Okbutton.Location = new System.Drawing.Point( 298, 118 );
            this.Okbutton.Name = "Okbutton";
            this.Okbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Okbutton.TabIndex = 2;
            this.Okbutton.Text = "Ok";
            this.Okbutton.UseVisualStyleBackColor = true;
            this.Okbutton.Click += new System.EventHandler( this.Okbutton_Click );
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbutton.Location = new System.Drawing.Point( 379, 118 );
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Cancelbutton.TabIndex = 3;
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 248, 18 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 52, 13 );
            this.label4.TabIndex = 13;
            this.label4.Text = "End Date";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 9, 18 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 55, 13 );
            this.label5.TabIndex = 12;
            this.label5.Text = "Start Date";
            // 
            // EnddateTimePicker
            // 
            this.EnddateTimePicker.Location = new System.Drawing.Point( 251, 37 );
            this.EnddateTimePicker.Name = "EnddateTimePicker";
            this.EnddateTimePicker.Size = new System.Drawing.Size( 200, 20 );
            this.EnddateTimePicker.TabIndex = 11;
            // 
            // StartdateTimePicker
            // 
            this.StartdateTimePicker.Location = new System.Drawing.Point( 12, 37 );
            this.StartdateTimePicker.Name = "StartdateTimePicker";
            this.StartdateTimePicker.Size = new System.Drawing.Size( 200, 20 );
            this.StartdateTimePicker.TabIndex = 10;
            // 
            // WordExportProjectcomboBox
            // 
            this.WordExportProjectcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WordExportProjectcomboBox.FormattingEnabled = true;
            this.WordExportProjectcomboBox.Location = new System.Drawing.Point( 12, 76 );
            this.WordExportProjectcomboBox.Name = "WordExportProjectcomboBox";
            this.WordExportProjectcomboBox.Size = new System.Drawing.Size( 439, 21 );
            this.WordExportProjectcomboBox.TabIndex = 18;
            // 
            // WordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 466, 153 );
            this.ControlBox = false;
            this.Controls.Add( this.WordExportProjectcomboBox );
            this.Controls.Add( this.label4 );
            this.Controls.Add( this.label5 );
            this.Controls.Add( this.EnddateTimePicker );
            this.Controls.Add( this.StartdateTimePicker );
            this.Controls.Add( this.Cancelbutton );
            this.Controls.Add( this.Okbutton );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Word";
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion

        private void Okbutton_Click( object sender, EventArgs e )
        {
            // The Click handler still runs when the OK button closes the dialog, so the selection
            // is captured before ShowDialog returns. The as-cast gives null when nothing is
            // selected.
            SelectedWordExportProject = WordExportProjectcomboBox.SelectedItem as WordExportProject;
        }

        private void SelectExportLocationbutton_Click( object sender, EventArgs e )
        {

        }

        private void SelectTemplatebutton_Click( object sender, EventArgs e )
        {

        }         
        
    }
}
