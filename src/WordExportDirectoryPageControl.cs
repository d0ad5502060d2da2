using System;
using System.Windows.Forms;

namespace WordExportPlugin
{
    /// <summary>
    /// This wizard page control is used to select the export directory
    /// </summary>
    public partial class WordExportDirectoryPageControl : WordWizardBasePageControl
    {
        string ExportDirectory;

        /// <summary>
        /// Creates an instance of the <see cref="WordExportDirectoryPageControl" /> class.
        /// </summary>
        public WordExportDirectoryPageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the user control which represents the next wizard page
        /// </summary>
        /// <returns>The next wizard page user control, NULL if this is the last wizard page</returns>
        public override WordWizardBasePageControl NextControl()
        {
            WordWizardBasePageControl RetValue;
            // General exports skip the client, project and task category selection page and go
            // straight to the client table page. Every other export type selects its items first.
            if (WordExportProject.SelectedExportType == CompanyName1.ProgramName1.Objects.DataStructures.Enums.ExportTypes.General)
 
                RetValue = new WordClientTablePageControl();
            else
                RetValue = new WordProjectTaskCatPageControl();

            return RetValue;
        }

        /// <summary>
        /// Sets the WordExportProject
        /// </summary>
        /// <param name="WordExportProject"></param>
        public override void SetWordExportProject(WordExportProject WordExportProject)
        {
            this.WordExportProject = WordExportProject;
            // Shows the stored directory again when the page is reopened. It stays the current
            // value until the user picks another folder.
            ExportDirectory = WordExportProject.ExportDirectory;
            ExportLoctextBox.Text = ExportDirectory;

        }


        public override bool AreValuesValid()
        {
            // Only an empty path is rejected here. Whether the folder exists or can be written to
            // is not checked.
            if (ExportDirectory.Length == 0)
            {
                MessageBox.Show("Please Select a Directory");
                return false;
            }
            else
            {
                WordExportProject.ExportDirectory = ExportDirectory;
                return true;
            }
        }

        private void Exportbutton_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog keeps the previously chosen directory.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                ExportLoctextBox.Text = folderBrowserDialog.SelectedPath;
                ExportDirectory = folderBrowserDialog.SelectedPath;
            }
        }
    }
}
