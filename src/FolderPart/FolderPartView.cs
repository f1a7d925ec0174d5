/*
 * Shows folders as a tree built from each folder's ParentId, with each node's Tag holding its
 * MamFolder. The presenter can veto a change of selection and is told of each new selection.
 * ShowFolders rebuilds the whole tree and picks the node to select.
 */
namespace MamClient2.FolderPart
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Microsoft.Practices.CompositeUI;

    using Mam.Entity;

    public partial class FolderPartView : UserControl, IFolderPartView
    {
        private FolderPartViewPresenter _presenter;

        public FolderPartView()
        {
            InitializeComponent();
        }

        [CreateNew]
        public FolderPartViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        public MamFolder SelectedFolder
        {
            // Tag holds the MamFolder set in AddFolderNodes.
            get { return _treeFolders.SelectedNode == null ? null : (MamFolder)_treeFolders.SelectedNode.Tag; }
        }

        public void ShowFolders(ICollection<MamFolder> folders, int selectedFolderId)
        {
            _treeFolders.BeginUpdate();
            _treeFolders.Nodes.Clear();
            // Roots are the folders whose ParentId is 0.
            TreeNode selectedNode = AddFolderNodes(_treeFolders.Nodes, folders, 0, selectedFolderId);
            _treeFolders.ExpandAll();
            _treeFolders.EndUpdate();
            // If the requested id is not found, the first root is selected. With no folders,
            // SelectedNode is set to null.
            if (selectedNode == null && _treeFolders.Nodes.Count > 0)
            {
                selectedNode = _treeFolders.Nodes[0];
            }
            // Set after EndUpdate. Setting it raises BeforeSelect and AfterSelect, so the
            // presenter can refuse the change and is told of it.
            _treeFolders.SelectedNode = selectedNode;
        }

        /// <summary>
        /// Adds the children of parentId under nodes, depth first, and returns the node of
        /// selectedFolderId if it was added.
        /// </summary>
        private TreeNode AddFolderNodes(TreeNodeCollection nodes, ICollection<MamFolder> folders, int parentId, int selectedFolderId)
        {
            TreeNode selectedNode = null;
            foreach (MamFolder folder in folders)
            {
                if (folder.ParentId == parentId)
                {
                    TreeNode node = nodes.Add(folder.Name);
                    node.Tag = folder;
                    if (folder.Id == selectedFolderId)
                    {
                        selectedNode = node;
                    }
                    // A match found in the subtree wins; a null from the subtree keeps any match
                    // already found. For example, if a child is the selected folder, the recursion
                    // returns the child's node and it replaces null.
                    selectedNode = AddFolderNodes(node.Nodes, folders, folder.Id, selectedFolderId) ?? selectedNode;
                }
            }
            return selectedNode;
        }

        private void _treeFolders_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // A false answer from the presenter cancels the change and keeps the current node
            // selected.
            e.Cancel = !_presenter.OnBeforeFolderSelected();
        }

        private void _treeFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _presenter.OnFolderSelected((MamFolder)e.Node.Tag);
        }
    }
}
