using System.Windows.Forms;
using CompanyName1.ProgramName1.Objects.DataStructures;

namespace WordExportPlugin
{
    /// <summary>
    /// The base of the wizard pages: the wizard hands each page its inputs, asks it whether its
    /// values are valid and which page comes next
    /// </summary>
    public class WordWizardBasePageControl : UserControl
    {
        protected WordCustomProperties WordCustomProperties;
        protected WordStandardProperties WordStandardProperties;
        protected WordExportProject WordExportProject;
        protected ClientList ClientList;
        protected ProjectList ProjectList;

        public virtual void SetWordCustomProperties(WordCustomProperties WordCustomProperties)
        {
            this.WordCustomProperties = WordCustomProperties;
        }

        public virtual void SetWordStandardProperties(WordStandardProperties WordStandardProperties)
        {
            this.WordStandardProperties = WordStandardProperties;
        }

        public virtual void SetWordExportProject(WordExportProject WordExportProject)
        {
            this.WordExportProject = WordExportProject;
        }

        public virtual void SetClientList(ClientList ClList)
        {
            ClientList = ClList;
        }

        public virtual void SetProjectList(ProjectList ProjList)
        {
            ProjectList = ProjList;
        }

        /// <summary>
        /// Returns the user control which represents the next wizard page
        /// </summary>
        /// <returns>The next wizard page user control, NULL if this is the last wizard page</returns>
        public virtual WordWizardBasePageControl NextControl()
        {
            return null;
        }

        public virtual bool AreValuesValid()
        {
            return true;
        }
    }
}
