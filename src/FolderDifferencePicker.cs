/*
 * Lists the folder-user changes between an original and a modified folder as FolderUserUpdateInfo
 * entries, matching users by their UserId and RoleId pair. The constructor does all the work in
 * three passes, and UpdatedUsers exposes the result. FolderDetailViewPresenter hands that list to
 * the save dialog.
 */
using System.Collections.Generic;
using MamClient2.Infrastructure.Interface;
using Mam.Entity;

namespace MamClient2.FolderStation
{
    /// <summary>
    /// Compare different in modifyed folder and original folder users.
    /// </summary>
    class FolderDifferencePicker
    {
        public List<FolderUserUpdateInfo> UpdatedUsers
        {
            get { return _updatedUsers; }
        }
        private List<FolderUserUpdateInfo> _updatedUsers = new List<FolderUserUpdateInfo>();

        public FolderDifferencePicker(IIdNameTranslateService nameTransSvc, MamFolder oriFolder, MamFolder modifiedFolder)
        {
            // Pass one finds entries that are new in the modified folder or whose visibility or
            // rights differ, built from the modified values. Example: user 5 has Upload before and
            // Upload plus Download after, which gives one entry.
            foreach (MamFolderUser modifiedUser in modifiedFolder.Users)
            {
                MamFolderUser oriUser = FindSameUser(oriFolder, modifiedUser);
                if (oriUser == null || !HasSameRights(modifiedUser, oriUser))
                {
                    _updatedUsers.Add(new FolderUserUpdateInfo(true, false, FolderUserDataRow.CreateFrom(modifiedUser, nameTransSvc)));
                }
            }

            // Pass two finds original entries with no match in the modified folder, built from the
            // original values with the second flag set to true.
            foreach (MamFolderUser oriUser in oriFolder.Users)
            {
                MamFolderUser modifiedUser = FindSameUser(modifiedFolder, oriUser);
                if (modifiedUser == null)
                {
                    _updatedUsers.Add(new FolderUserUpdateInfo(true, true, FolderUserDataRow.CreateFrom(oriUser, nameTransSvc)));
                }
            }

            // Pass three adds one Other row when the folder's default visibility or default rights
            // changed.
            if (!DefaultUserHasSameRights(oriFolder, modifiedFolder))
            {
                _updatedUsers.Add(new FolderUserUpdateInfo(true, false, FolderUserDataRow.CreateFolderDefaultUserFrom(modifiedFolder)));
            }
        }

        private bool DefaultUserHasSameRights(MamFolder oriFolder, MamFolder modifiedFolder)
        {
            return oriFolder.DefaultFolderVisible == modifiedFolder.DefaultFolderVisible
                && oriFolder.DefaultRights == modifiedFolder.DefaultRights;
        }

        private bool HasSameRights(MamFolderUser userA, MamFolderUser userB)
        {
            return userA.FolderVisible == userB.FolderVisible && userA.Rights == userB.Rights;
        }

        private MamFolderUser FindSameUser(MamFolder folder, MamFolderUser user)
        {
            foreach (MamFolderUser u in folder.Users)
            {
                if (u.UserId == user.UserId && u.RoleId == user.RoleId)
                {
                    return u;
                }
            }
            return null;
        }
    }
}
