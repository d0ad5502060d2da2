/*
 * The wizard page where the user ticks clients, projects or task categories in a tree and whose
 * selected ids are written into WordExportProject. Each of the three setters stores its argument
 * and then calls SetClientProjectTaskCatTree, so the setters may arrive in any order and the tree
 * is filled once all three are present. AreValuesValid copies both id lists from the tree or shows
 * a message and keeps the wizard on this page. The checkbox handler pushes a node's check state
 * down to its children, guarded by a flag against its own nested events.
 */
using CompanyName1.ProgramName1.Objects.Controls;
using Aga.Controls.Tree;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;
using CompanyName1.ProgramName1.Objects.DataStructures;
using Aga.Controls.Tree.NodeControls;
using DataObjects;
using CompanyName1.ProgramName1.Objects.Controls.NodeControls;
namespace WordExportPlugin
{
    /// <summary>
    /// This wizard page control is used to select the clients, projects or task categories
    /// for which documents must be created
    /// </summary>
    public partial class WordProjectTaskCatPageControl : WordWizardBasePageControl
    {
        /// <summary>
        /// True only while nodeCheckBox_Changed is assigning child check states.
        /// </summary>
        bool IgnoreNodeCheckboxChanged;

        /// <summary>
        /// Creates an instance of the <see cref="WordProjectTaskCatPageControl" /> class.
        /// </summary>
        public WordProjectTaskCatPageControl()
        {
            InitializeComponent();
            IgnoreNodeCheckboxChanged = false;
        }

        /// <summary>
        /// Returns the user control which represents the next wizard page
        /// </summary>
        /// <returns>The next wizard page user control, NULL if this is the last wizard page</returns>
        public override WordWizardBasePageControl NextControl()
        {
            // The client table page follows this page whatever export type was chosen.
            return new WordClientTablePageControl();
        }

        public void SetClientProjectTaskCatTree()
        {
            // Until the last of the three values is set this does nothing; a later call to any
            // setter refills the tree with the current values.
            if (ClientList == null || ProjectList == null || WordExportProject == null)
            {
                return;
            }

            this.ClientProjectTaskcattreeView.SetClientList(ClientList);
            this.ClientProjectTaskcattreeView.SetProjectList(ProjectList);
            ClientProjectTaskcattreeView.setexporttype(WordExportProject.SelectedExportType);
            // Export types without a case here, such as General, keep the label text set in the
            // designer.
            switch (WordExportProject.SelectedExportType)
            {
                case ExportTypes.Clients:
                    Selectlabel.Text = "Select the Clients you want to create a document for :";
                    break;
                case ExportTypes.Projects:
                    Selectlabel.Text = "Select the Projects you want to create a document for :";
                    break;
                case ExportTypes.ProjectTasks:
                    Selectlabel.Text = "Select the Task Categories you want to create a document for :";
                    break;
            }
        }


        public override void SetClientList(CompanyName1.ProgramName1.Objects.DataStructures.ClientList ClList)
        {
            ClientList = ClList;
            SetClientProjectTaskCatTree();
        }



        public override void SetProjectList(CompanyName1.ProgramName1.Objects.DataStructures.ProjectList ProjList)
        {
            ProjectList = ProjList;
            SetClientProjectTaskCatTree();
        }



        public override void SetWordExportProject(WordExportProject WordExportProject)
        {
            this.WordExportProject = WordExportProject;
            SetClientProjectTaskCatTree();
        }


        public override bool AreValuesValid()
        {
            // A null first id list counts as no selection; the list is fetched again on the next
            // line rather than reused.
            if (ClientProjectTaskcattreeView.GetSelectedids1() != null)
            {
                WordExportProject.idlist1 = ClientProjectTaskcattreeView.GetSelectedids1();
                WordExportProject.idlist2 = ClientProjectTaskcattreeView.GetSelectedids2();
                return true;
            }
            else
            {
                // For an export type without a case no message is shown, but false is still
                // returned.
                switch (WordExportProject.SelectedExportType)
            {
                case ExportTypes.Clients:
                    System.Windows.Forms.MessageBox.Show("No Client Selected, Select atleast 1 Client.");
                    break;
                case ExportTypes.Projects:
                    System.Windows.Forms.MessageBox.Show("No Project Selected, Select atleast 1 Project.");
                    break;
                case ExportTypes.ProjectTasks:
                    System.Windows.Forms.MessageBox.Show("No Task Category Selected, Select atleast 1 Task Category.");
                    break;
            }
                return false;


            }
        }

        /// <summary>
        /// Gives the children of a checked or unchecked node its check state. The changes made
        /// here raise the event again; those events are ignored.
        /// </summary>
        private void nodeCheckBox_Changed(object sender, TreePathEventArgs e)
        {
            // The node is cast before the guard is checked, so this runs for nested events as
            // well.
            System.Windows.Forms.TreeNode Node = (System.Windows.Forms.TreeNode)e.Path.LastNode;

            if (IgnoreNodeCheckboxChanged)
                return;

            IgnoreNodeCheckboxChanged = true;
            // Only direct children are assigned; their own children are not updated, because the
            // events raised by these assignments return at the guard.
            foreach (System.Windows.Forms.TreeNode Child in Node.Nodes)
            {
                Child.Checked = Node.Checked;
            }
            // Cleared so the next check made by the user is handled again.
            IgnoreNodeCheckboxChanged = false;
        }
    }
}
