using System;
using System.Windows.Forms;

namespace WordExportPlugin
{
    /// <summary>
    /// This wizard page control is used to select the template file
    /// </summary>
    public partial class WordTemplatePageControl : WordWizardBasePageControl
    {
        string TemplateFilename;

        /// <summary>
        /// Creates an instance of the <see cref="WordTemplatePageControl" /> class.
        /// </summary>
        public WordTemplatePageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the user control which represents the next wizard page
        /// </summary>
        /// <returns>The next wizard page user control, NULL if this is the last wizard page</returns>
        public override WordWizardBasePageControl NextControl()
        {
            // The template page is always followed by the export directory page.
            return new WordExportDirectoryPageControl();
        }

        /// <summary>
        /// Sets the WordExportProject
        /// </summary>
        /// <param name="WordExportProject"></param>
        public override void SetWordExportProject(WordExportProject WordExportProject)
        {
            this.WordExportProject = WordExportProject;
            // Shows the stored template again when the page is reopened, and keeps it until
            // another file is picked.
            TemplateFilename = WordExportProject.TemplateFile;
            TemplateFiletextBox.Text = TemplateFilename;
        }


        public override bool AreValuesValid()
        {
            // Only an empty file name is rejected here. The file's existence and type are not
            // checked.
            if (TemplateFilename.Length == 0)
            {
                MessageBox.Show("Please Select a Template file.");
                return false;
            }
            else
            {
                WordExportProject.TemplateFile = TemplateFilename;
                return true;
            }
        }

        private void Templatebutton_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog keeps the previously chosen template.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                TemplateFiletextBox.Text = openFileDialog.FileName;
                TemplateFilename = openFileDialog.FileName;
            }

        }
    }
}
