using System.Collections.Generic;
using Mam.Entity;

namespace MamClient2.FolderPart
{
    /// <summary>
    /// The folder tree.
    /// </summary>
    public interface IFolderPartView
    {
        /// <summary>
        /// The folder of the selected node, or null when no node is selected.
        /// </summary>
        MamFolder SelectedFolder { get; }

        /// <summary>
        /// Shows the folders as a tree by parent and selects the given folder, or the first one
        /// when it is not there.
        /// </summary>
        void ShowFolders(ICollection<MamFolder> folders, int selectedFolderId);
    }
}
