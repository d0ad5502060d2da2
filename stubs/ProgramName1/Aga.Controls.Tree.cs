// Stand-in for the tree-view library the program's controls are built on (not served by NuGet):
// only the types that the plug-in uses.
using System;

namespace Aga.Controls.Tree
{
    public class TreePath
    {
        public TreePath( object LastNode )
        {
            this.LastNode = LastNode;
        }

        public object LastNode { get; private set; }
    }

    public class TreePathEventArgs : EventArgs
    {
        public TreePathEventArgs( TreePath Path )
        {
            this.Path = Path;
        }

        public TreePath Path { get; private set; }
    }
}

namespace Aga.Controls.Tree.NodeControls
{
    public class NodeCheckBox
    {
        public event EventHandler<TreePathEventArgs> CheckStateChanged;

        internal void OnCheckStateChanged( TreePathEventArgs Args )
        {
            if ( CheckStateChanged != null )
                CheckStateChanged( this, Args );
        }
    }
}
