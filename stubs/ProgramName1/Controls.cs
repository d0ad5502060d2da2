// Stand-in for the controls of the time-registration program that the plug-in's wizard pages use.
using System.Collections.Generic;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using CompanyName1.ProgramName1.Objects.Controls.NodeControls;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;
using DataObjects;

namespace ProgramName1Objects
{
    /// <summary>
    /// A list of the available properties in which the used ones are checked.
    /// </summary>
    public class PropertiesSelectionControl : UserControl
    {
        private CheckedListBox PropertiescheckedListBox = new CheckedListBox();

        public PropertiesSelectionControl()
        {
            PropertiescheckedListBox.Dock = DockStyle.Fill;
            PropertiescheckedListBox.CheckOnClick = true;
            PropertiescheckedListBox.DisplayMember = "Name";
            Controls.Add( PropertiescheckedListBox );
        }

        public void Set( BasicPropertyList AvailableProperties, BasicPropertyList UsedProperties )
        {
            PropertiescheckedListBox.Items.Clear();
            foreach ( BasicProperty Property in AvailableProperties )
            {
                bool Used = UsedProperties.Exists( P => P.Command == Property.Command );
                PropertiescheckedListBox.Items.Add( Property, Used );
            }
        }

        public BasicPropertyList GetSelectedProperties()
        {
            BasicPropertyList Selected = new BasicPropertyList();
            foreach ( BasicProperty Property in PropertiescheckedListBox.CheckedItems )
                Selected.Add( Property );
            return Selected;
        }
    }
}

namespace CompanyName1.ProgramName1.Objects.Controls.NodeControls
{
    public class SelectNodeCheckBox : NodeCheckBox
    {
    }
}

namespace CompanyName1.ProgramName1.Objects.Controls
{
    /// <summary>
    /// A tree with check boxes of the clients, the projects, or the projects with their task
    /// categories, as the export type asks. A node's Tag is its id.
    /// </summary>
    public class ClientProjectTaskCategorySelectTreeviewControl : UserControl
    {
        public SelectNodeCheckBox nodeCheckBox = new SelectNodeCheckBox();
        private TreeView SelectTreeView = new TreeView();
        private ClientList ClientList;
        private ProjectList ProjectList;
        private ExportTypes ExportType;

        public ClientProjectTaskCategorySelectTreeviewControl()
        {
            SelectTreeView.Dock = DockStyle.Fill;
            SelectTreeView.CheckBoxes = true;
            SelectTreeView.AfterCheck += ( sender, e ) => nodeCheckBox.OnCheckStateChanged( new TreePathEventArgs( new TreePath( e.Node ) ) );
            Controls.Add( SelectTreeView );
        }

        public void SetClientList( ClientList ClientList )
        {
            this.ClientList = ClientList;
        }

        public void SetProjectList( ProjectList ProjectList )
        {
            this.ProjectList = ProjectList;
        }

        public void setexporttype( ExportTypes ExportType )
        {
            this.ExportType = ExportType;
            SelectTreeView.Nodes.Clear();
            if ( ExportType == ExportTypes.Clients )
            {
                foreach ( Client C in ClientList )
                    SelectTreeView.Nodes.Add( new TreeNode( C.CompanyName ) { Tag = C.id } );
                return;
            }
            foreach ( Project P in ProjectList )
            {
                TreeNode ProjectNode = SelectTreeView.Nodes.Add( P.Name );
                ProjectNode.Tag = P.id;
                if ( ExportType == ExportTypes.ProjectTasks )
                {
                    foreach ( TaskCategory T in P.TCL )
                        ProjectNode.Nodes.Add( new TreeNode( T.Name ) { Tag = T.id } );
                    ProjectNode.Expand();
                }
            }
        }

        /// <summary>
        /// The ids of the checked clients or projects; for task categories the project id of each
        /// checked category. Null when nothing is checked.
        /// </summary>
        public List<int> GetSelectedids1()
        {
            List<int> Ids = new List<int>();
            foreach ( TreeNode Node in SelectTreeView.Nodes )
            {
                if ( ExportType != ExportTypes.ProjectTasks && Node.Checked )
                    Ids.Add( (int)Node.Tag );
                if ( ExportType == ExportTypes.ProjectTasks )
                    foreach ( TreeNode Child in Node.Nodes )
                        if ( Child.Checked )
                            Ids.Add( (int)Node.Tag );
            }
            return Ids.Count == 0 ? null : Ids;
        }

        /// <summary>
        /// For task categories the ids of the checked categories, parallel to GetSelectedids1 (null
        /// when nothing is checked); empty for the other export types.
        /// </summary>
        public List<int> GetSelectedids2()
        {
            List<int> Ids = new List<int>();
            if ( ExportType == ExportTypes.ProjectTasks )
                foreach ( TreeNode Node in SelectTreeView.Nodes )
                    foreach ( TreeNode Child in Node.Nodes )
                        if ( Child.Checked )
                            Ids.Add( (int)Child.Tag );
            return Ids.Count == 0 && ExportType == ExportTypes.ProjectTasks ? null : Ids;
        }
    }
}
