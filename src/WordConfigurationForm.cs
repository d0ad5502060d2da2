/*
 * Lets the user add, rename, retype, delete and edit export projects, and open a separate editor
 * for the custom properties. The project list and the list box items are kept in the same order,
 * so a list box index is also an index into WordExpProjectList; every add, replace and delete
 * changes both at the same position. The IgnoreChanges flag stops the change handlers from writing
 * back while the form itself fills the name box, combo box or list box. The Edit and Custom
 * properties buttons open modal forms whose results are taken only when they close with OK.
 */
using System;
using System.Windows.Forms;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;

namespace WordExportPlugin
{
    /// <summary>
    /// Form to configure the word export projects and the custom properties
    /// </summary>
    public class WordConfigurationForm : Form
    {
        //Local Datamembers-----------------------------------------------------------
        private static readonly ExportTypes[] ExportTypeValues = { ExportTypes.General, ExportTypes.Clients, ExportTypes.Projects, ExportTypes.ProjectTasks };
        private ClientList CList;
        private ProjectList PList;
        private WordExportProjectList WordExpProjectList;
        private WordCustomProperties UsedWordCustomProperties;
        private bool IgnoreChanges; //Set while the controls are filled from the selected project
        private ListBox WordExportProjectslistBox;
        private Label Namelabel;
        private TextBox NametextBox;
        private Label ExportTypelabel;
        private ComboBox ExportTypecomboBox;
        private Button Newbutton;
        private Button Deletebutton;
        private Button Editbutton;
        private Button CustomPropertiesbutton;
        private Button Okbutton;
        private Button Cancelbutton;
        private System.ComponentModel.Container components = null;

        //Constructors----------------------------------------------------------------
        /// <summary>
        /// Standard constructor. The form works on clones of the export projects and custom properties.
        /// </summary>
        public WordConfigurationForm( ClientList ClList, ProjectList ProjList, WordExportProjectList WordExpProjList, WordCustomProperties WordCustomProperties )
        {
            // On any failure during setup the form is disposed before the exception is passed on.
            try
            {
                InitializeComponent();
                CList = ClList;
                PList = ProjList;
                WordExpProjectList = WordExpProjList.Clone() as WordExportProjectList;
                UsedWordCustomProperties = WordCustomProperties.Clone() as WordCustomProperties;
                // The list box holds the project objects themselves, which is why SelectedItem can
                // be cast back to WordExportProject.
                WordExportProjectslistBox.Items.AddRange( WordExpProjectList.ToArray() );
                if ( WordExportProjectslistBox.Items.Count > 0 )
                    WordExportProjectslistBox.SelectedIndex = 0;
                // Called directly because with an empty list no selection change happens, yet the
                // controls still have to be cleared and disabled; with a selection it simply loads
                // the same project again.
                WordExportProjectslistBox_SelectedIndexChanged( this, EventArgs.Empty );
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }

        //Public methods-----------------------------------------------------------
        /// <summary>
        /// Get the configured word export projects
        /// </summary>
        public WordExportProjectList GetWordExportProjectList()
        {
            return WordExpProjectList;
        }

        /// <summary>
        /// Get the configured custom properties
        /// </summary>
        public WordCustomProperties GetWordCustomProperties()
        {
            return UsedWordCustomProperties;
        }

        //Private methods----------------------------------------------------------
        private WordExportProject SelectedWordExportProject()
        {
            // Returns null when nothing is selected.
            return WordExportProjectslistBox.SelectedItem as WordExportProject;
        }

        /// <summary>
        /// Puts the project at the selected position, in the list and in the list box
        /// </summary>
        private void SetSelectedWordExportProject( WordExportProject WordExportProject )
        {
            // Only reached with a selection: the name box and the Edit button, which lead here,
            // are enabled only while a project is selected.
            int Position = WordExportProjectslistBox.SelectedIndex;

            WordExpProjectList[Position] = WordExportProject;
            IgnoreChanges = true;
            // Putting the object back into the list box makes it show the item again, so a renamed
            // project shows its new name; IgnoreChanges keeps the selection events this raises
            // from reloading the controls while the user is typing.
            WordExportProjectslistBox.Items[Position] = WordExportProject;
            // The selection is set again so the same project stays selected after its item is
            // replaced.
            WordExportProjectslistBox.SelectedIndex = Position;
            IgnoreChanges = false;
        }

        private void WordExportProjectslistBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            WordExportProject WEP = SelectedWordExportProject();

            // Returns early while SetSelectedWordExportProject replaces an item, so the name box
            // is not rewritten under the user's typing.
            if ( IgnoreChanges )
                return;

            // Filling the name box and combo box raises their change handlers; with the flag set
            // those return without writing the values back to the project.
            IgnoreChanges = true;
            if ( WEP == null )
            {
                NametextBox.Text = "";
                ExportTypecomboBox.SelectedIndex = -1;
            }
            else
            {
                NametextBox.Text = WEP.Name;
                // The combo box items are in the same order as ExportTypeValues, so the type's
                // position in that array is the item index; a type not in the array gives -1 and
                // leaves the combo empty.
                ExportTypecomboBox.SelectedIndex = Array.IndexOf( ExportTypeValues, WEP.SelectedExportType );
            }
            IgnoreChanges = false;
            // The editing controls and the Delete and Edit buttons are usable only with a selected
            // project, which keeps handlers that use SelectedIndex from running with -1.
            NametextBox.Enabled = WEP != null;
            ExportTypecomboBox.Enabled = WEP != null;
            Deletebutton.Enabled = WEP != null;
            Editbutton.Enabled = WEP != null;
        }

        private void NametextBox_TextChanged( object sender, EventArgs e )
        {
            if ( IgnoreChanges || SelectedWordExportProject() == null )
                return;

            // The name is set on the project object, then the same object is put back so the list
            // box text follows the edit.
            SelectedWordExportProject().Name = NametextBox.Text;
            SetSelectedWordExportProject( SelectedWordExportProject() );
        }

        private void ExportTypecomboBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            // SelectedIndex is -1 when the combo has been cleared, which would be out of range for
            // ExportTypeValues.
            if ( IgnoreChanges || SelectedWordExportProject() == null || ExportTypecomboBox.SelectedIndex == -1 )
                return;

            // Example: the third item, index 2, sets ExportTypes.Projects.
            SelectedWordExportProject().SelectedExportType = ExportTypeValues[ExportTypecomboBox.SelectedIndex];
        }

        private void Newbutton_Click( object sender, EventArgs e )
        {
            WordExportProject WEP = new WordExportProject();

            WEP.Name = "New export project";
            // Added at the end of both the list and the list box, keeping them in step; selecting
            // it raises SelectedIndexChanged, which loads its name and type into the controls.
            WordExpProjectList.Add( WEP );
            WordExportProjectslistBox.Items.Add( WEP );
            WordExportProjectslistBox.SelectedItem = WEP;
        }

        private void Deletebutton_Click( object sender, EventArgs e )
        {
            int Position = WordExportProjectslistBox.SelectedIndex;

            // Delete is enabled only with a selection, so Position is a valid index in both
            // collections.
            WordExpProjectList.RemoveAt( Position );
            WordExportProjectslistBox.Items.RemoveAt( Position );
            // Selects the item now at the same position, or the last one if the removed item was
            // last; e.g. deleting index 2 of three selects index 1, and deleting the only item
            // gives -1, no selection.
            WordExportProjectslistBox.SelectedIndex = Math.Min( Position, WordExportProjectslistBox.Items.Count - 1 );
            // Called directly because the index may not change (deleting index 0 of several leaves
            // it at 0), and then no event would load the project that moved into that place.
            WordExportProjectslistBox_SelectedIndexChanged( this, EventArgs.Empty );
        }

        private void Editbutton_Click( object sender, EventArgs e )
        {
            // The wizard gets a new WordStandardProperties each time and the custom properties
            // this form currently holds; the client and project lists are passed through as
            // received.
            WordWizardForm Wizard = new WordWizardForm( SelectedWordExportProject(), UsedWordCustomProperties, new WordStandardProperties(), CList, PList );

            if ( Wizard.ShowDialog() == DialogResult.OK )
            {
                // The returned project replaces the selected one in both the list and the list
                // box; on Cancel the selected project is left as it was.
                SetSelectedWordExportProject( Wizard.GetWordExportProject() );
            }
            Wizard.Dispose();
        }

        private void CustomPropertiesbutton_Click( object sender, EventArgs e )
        {
            CustomPropertiesGroupsForm Cf = new CustomPropertiesGroupsForm( UsedWordCustomProperties );

            if ( Cf.ShowDialog() == DialogResult.OK )
            {
                // On Cancel the form keeps the custom properties it had.
                UsedWordCustomProperties = Cf.GetWordCustomProperties();
            }
            Cf.Dispose();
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
            // Components are released only when disposing, and base.Dispose runs in the finally
            // even if that fails.
            if ( disposing )
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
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
            this.WordExportProjectslistBox = new System.Windows.Forms.ListBox();
            this.Namelabel = new System.Windows.Forms.Label();
            this.NametextBox = new System.Windows.Forms.TextBox();
            this.ExportTypelabel = new System.Windows.Forms.Label();
            this.ExportTypecomboBox = new System.Windows.Forms.ComboBox();
            this.Newbutton = new System.Windows.Forms.Button();
            this.Deletebutton = new System.Windows.Forms.Button();
            this.Editbutton = new System.Windows.Forms.Button();
            this.CustomPropertiesbutton = new System.Windows.Forms.Button();
            this.Okbutton = new System.Windows.Forms.Button();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // WordExportProjectslistBox
            // 
            this.WordExportProjectslistBox.FormattingEnabled = true;
            this.WordExportProjectslistBox.Location = new System.Drawing.Point( 12, 12 );
            this.WordExportProjectslistBox.Name = "WordExportProjectslistBox";
            this.WordExportProjectslistBox.Size = new System.Drawing.Size( 200, 199 );
            this.WordExportProjectslistBox.TabIndex = 0;
            this.WordExportProjectslistBox.SelectedIndexChanged += new System.EventHandler( this.WordExportProjectslistBox_SelectedIndexChanged );
            // 
            // Namelabel
            // 
            this.Namelabel.AutoSize = true;
            this.Namelabel.Location = new System.Drawing.Point( 224, 12 );
            this.Namelabel.Name = "Namelabel";
            this.Namelabel.Size = new System.Drawing.Size( 35, 13 );
            this.Namelabel.TabIndex = 1;
            this.Namelabel.Text = "Name";
            // 
            // NametextBox
            // 
            this.NametextBox.Location = new System.Drawing.Point( 227, 28 );
            this.NametextBox.Name = "NametextBox";
            this.NametextBox.Size = new System.Drawing.Size( 200, 20 );
            this.NametextBox.TabIndex = 2;
            this.NametextBox.TextChanged += new System.EventHandler( this.NametextBox_TextChanged );
            // 
            // ExportTypelabel
            // 
            this.ExportTypelabel.AutoSize = true;
            this.ExportTypelabel.Location = new System.Drawing.Point( 224, 58 );
            this.ExportTypelabel.Name = "ExportTypelabel";
            this.ExportTypelabel.Size = new System.Drawing.Size( 64, 13 );
            this.ExportTypelabel.TabIndex = 3;
            this.ExportTypelabel.Text = "Export type";
            // 
            // ExportTypecomboBox
            // 
            this.ExportTypecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExportTypecomboBox.FormattingEnabled = true;
            this.ExportTypecomboBox.Items.AddRange( new object[] { "General", "Clients", "Projects", "ProjectTasks" } );
            this.ExportTypecomboBox.Location = new System.Drawing.Point( 227, 74 );
            this.ExportTypecomboBox.Name = "ExportTypecomboBox";
            this.ExportTypecomboBox.Size = new System.Drawing.Size( 200, 21 );
            this.ExportTypecomboBox.TabIndex = 4;
            this.ExportTypecomboBox.SelectedIndexChanged += new System.EventHandler( this.ExportTypecomboBox_SelectedIndexChanged );
            // 
            // Newbutton
            // 
            this.Newbutton.Location = new System.Drawing.Point( 227, 110 );
            this.Newbutton.Name = "Newbutton";
            this.Newbutton.Size = new System.Drawing.Size( 97, 23 );
            this.Newbutton.TabIndex = 5;
            this.Newbutton.Text = "New";
            this.Newbutton.UseVisualStyleBackColor = true;
            this.Newbutton.Click += new System.EventHandler( this.Newbutton_Click );
            // 
            // Deletebutton
            // 
            this.Deletebutton.Location = new System.Drawing.Point( 330, 110 );
            this.Deletebutton.Name = "Deletebutton";
            this.Deletebutton.Size = new System.Drawing.Size( 97, 23 );
            this.Deletebutton.TabIndex = 6;
            this.Deletebutton.Text = "Delete";
            this.Deletebutton.UseVisualStyleBackColor = true;
            this.Deletebutton.Click += new System.EventHandler( this.Deletebutton_Click );
            // 
            // Editbutton
            // 
            this.Editbutton.Location = new System.Drawing.Point( 227, 139 );
            this.Editbutton.Name = "Editbutton";
            this.Editbutton.Size = new System.Drawing.Size( 200, 23 );
            this.Editbutton.TabIndex = 7;
            this.Editbutton.Text = "Edit...";
            this.Editbutton.UseVisualStyleBackColor = true;
            this.Editbutton.Click += new System.EventHandler( this.Editbutton_Click );
            // 
            // CustomPropertiesbutton
            // 
            this.CustomPropertiesbutton.Location = new System.Drawing.Point( 227, 188 );
            this.CustomPropertiesbutton.Name = "CustomPropertiesbutton";
            this.CustomPropertiesbutton.Size = new System.Drawing.Size( 200, 23 );
            this.CustomPropertiesbutton.TabIndex = 8;
            this.CustomPropertiesbutton.Text = "Custom properties...";
            this.CustomPropertiesbutton.UseVisualStyleBackColor = true;
            this.CustomPropertiesbutton.Click += new System.EventHandler( this.CustomPropertiesbutton_Click );
            // 
            // Okbutton
            // 
            this.Okbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Okbutton.Location = new System.Drawing.Point( 271, 228 );
            this.Okbutton.Name = "Okbutton";
            this.Okbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Okbutton.TabIndex = 9;
            this.Okbutton.Text = "Ok";
            this.Okbutton.UseVisualStyleBackColor = true;
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbutton.Location = new System.Drawing.Point( 352, 228 );
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Cancelbutton.TabIndex = 10;
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.UseVisualStyleBackColor = true;
            // 
            // WordConfigurationForm
            // 
            this.AcceptButton = this.Okbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size( 439, 263 );
            this.ControlBox = false;
            this.Controls.Add( this.WordExportProjectslistBox );
            this.Controls.Add( this.Namelabel );
            this.Controls.Add( this.NametextBox );
            this.Controls.Add( this.ExportTypelabel );
            this.Controls.Add( this.ExportTypecomboBox );
            this.Controls.Add( this.Newbutton );
            this.Controls.Add( this.Deletebutton );
            this.Controls.Add( this.Editbutton );
            this.Controls.Add( this.CustomPropertiesbutton );
            this.Controls.Add( this.Okbutton );
            this.Controls.Add( this.Cancelbutton );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WordConfigurationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Word configuration";
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion
    }
}
