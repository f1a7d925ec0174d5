using System.Collections.Generic;
using Mam.Entity;

namespace MamClient2.FolderStation
{
    /// <summary>
    /// Shows one folder's name, users and roles, and the folder's "Other" row, for editing in place.
    /// </summary>
    public interface IFolderDetailView
    {
        /// <summary>
        /// Set: one row per folder entry plus the folder's Other row. Get: the edited folder built
        /// back from the rows.
        /// </summary>
        MamFolder Folder { get; set; }
        bool IsFolderModified { get; }
        void AddUsers(ICollection<MamFolderUser> users);
        void RemoveSelectedUsers();
        void SetUnmodified();
    }
}
