/*
 * Holds one folder-user entry as a flat row: whether it is a user, a role or the folder default
 * (Other), its id and display name, its visibility, and five separate right flags. Factory methods
 * unpack a MamFolderUser, or a folder's defaults, into a row. CombineUserRights and
 * CreateFolderUser pack the flags back into UserRights and a MamFolderUser. UserType, UserId and
 * UserName are fixed once created; visibility and the right flags have setters.
 */
using Mam.Server;
using MamClient2.Infrastructure.Interface;
using MamClient2.Infrastructure.Interface.Constants;
using Mam;
using Mam.Entity;

namespace MamClient2.FolderStation
{
    public class FolderUserDataRow
    {
        private FolderUserType _userType;
        public FolderUserType UserType
        {
            get { return _userType; }
        }

        public string UserTypeName
        {
            get
            {
                // Any value outside the three known types is shown as the literal "Error".
                switch (_userType)
                {
                    case FolderUserType.User:
                        return Properties.Resources.User;
                    case FolderUserType.Role:
                        return Properties.Resources.Role;
                    case FolderUserType.Other:
                        return Properties.Resources.Other;
                    default:
                        return "Error";
                }
            }
        }

        /// <summary>
        /// Holds the user id for User rows, the role id for Role rows, and 0 for the Other row.
        /// </summary>
        private int _userId;
        public int UserId
        {
            get { return _userId; }
        }

        private string _userName;
        public string UserName
        {
            get { return _userName; }
        }

        private bool _folderVisible;
        public bool FolderVisible
        {
            get { return _folderVisible; }
            set { _folderVisible = value; }
        }

        private bool _canUpload;
        public bool CanUpload
        {
            get { return _canUpload; }
            set { _canUpload = value; }
        }

        private bool _canAuditMedia;
        public bool CanAuditMedia
        {
            get { return _canAuditMedia; }
            set { _canAuditMedia = value; }
        }

        private bool _canCatalog;
        public bool CanCatalog
        {
            get { return _canCatalog; }
            set { _canCatalog = value; }
        }

        private bool _canAuditCatalog;
        public bool CanAuditCatalog
        {
            get { return _canAuditCatalog; }
            set { _canAuditCatalog = value; }
        }

        private bool _canDownload;
        public bool CanDownload
        {
            get { return _canDownload; }
            set { _canDownload = value; }
        }

        /// <summary>
        /// Compares type and id only, so a user and a role with the same number are different rows,
        /// and rights and visibility are ignored.
        /// </summary>
        public bool IsSame(FolderUserDataRow row)
        {
            return UserType == row.UserType && UserId == row.UserId;
        }

        /// <summary>
        /// A positive UserId makes a User row; otherwise the row is a Role keyed by RoleId.
        /// Example: UserId 0 and RoleId 7 give a Role row with id 7 and the name from
        /// GetRoleName(7). Each right flag is true only when its whole UserRights value is present
        /// in Rights.
        /// </summary>
        public static FolderUserDataRow CreateFrom(MamFolderUser folderUser, IIdNameTranslateService nameTransSvc)
        {
            FolderUserDataRow folderUserDataRow = new FolderUserDataRow();
            folderUserDataRow._userType = folderUser.UserId > 0 ? FolderUserType.User : FolderUserType.Role;
            folderUserDataRow._userId = folderUser.UserId > 0 ? folderUser.UserId : folderUser.RoleId;
            folderUserDataRow._userName = folderUser.UserId > 0 ? nameTransSvc.GetUserName(folderUser.UserId) : nameTransSvc.GetRoleName(folderUser.RoleId);
            folderUserDataRow._folderVisible = folderUser.FolderVisible;
            folderUserDataRow._canUpload = (folderUser.Rights & UserRights.Upload) == UserRights.Upload;
            folderUserDataRow._canAuditMedia = (folderUser.Rights & UserRights.AuditContent) == UserRights.AuditContent;
            folderUserDataRow._canCatalog = (folderUser.Rights & UserRights.AddCatalog) == UserRights.AddCatalog;
            folderUserDataRow._canAuditCatalog = (folderUser.Rights & UserRights.AuditCatalog) == UserRights.AuditCatalog;
            folderUserDataRow._canDownload = (folderUser.Rights & UserRights.Download) == UserRights.Download;
            return folderUserDataRow;
        }

        /// <summary>
        /// Builds the Other row from the folder's DefaultFolderVisible and DefaultRights, using id
        /// 0 and the localized OtherUser name.
        /// </summary>
        public static FolderUserDataRow CreateFolderDefaultUserFrom(MamFolder folder)
        {
            FolderUserDataRow folderUserDataRow = new FolderUserDataRow();
            folderUserDataRow._userType = FolderUserType.Other;
            folderUserDataRow._userId = 0;
            folderUserDataRow._userName = Properties.Resources.OtherUser;
            folderUserDataRow._folderVisible = folder.DefaultFolderVisible;
            folderUserDataRow._canUpload = (folder.DefaultRights & UserRights.Upload) == UserRights.Upload;
            folderUserDataRow._canAuditMedia = (folder.DefaultRights & UserRights.AuditContent) == UserRights.AuditContent;
            folderUserDataRow._canCatalog = (folder.DefaultRights & UserRights.AddCatalog) == UserRights.AddCatalog;
            folderUserDataRow._canAuditCatalog = (folder.DefaultRights & UserRights.AuditCatalog) == UserRights.AuditCatalog;
            folderUserDataRow._canDownload = (folder.DefaultRights & UserRights.Download) == UserRights.Download;
            return folderUserDataRow;
        }

        /// <summary>
        /// Starts from None and ORs in one UserRights value for each true flag. Bits outside these
        /// five have no flag in the row, so they never appear in the result.
        /// </summary>
        public UserRights CombineUserRights()
        {
            UserRights rights = UserRights.None;
            if (_canUpload)
            {
                rights |= UserRights.Upload;
            }
            if (_canAuditMedia)
            {
                rights |= UserRights.AuditContent;
            }
            if (_canCatalog)
            {
                rights |= UserRights.AddCatalog;
            }
            if (_canAuditCatalog)
            {
                rights |= UserRights.AuditCatalog;
            }
            if (_canDownload)
            {
                rights |= UserRights.Download;
            }
            return rights;
        }

        /// <summary>
        /// Sets UserId only for User rows and RoleId only for Role rows; for an Other row neither
        /// id is assigned. Rights come from CombineUserRights.
        /// </summary>
        public MamFolderUser CreateFolderUser()
        {
            MamFolderUser folderUser = new MamFolderUser();
            folderUser.FolderVisible = _folderVisible;
            if (_userType == FolderUserType.User)
            {
                folderUser.UserId = _userId;
            }
            if (_userType == FolderUserType.Role)
            {
                folderUser.RoleId = _userId;
            }
            folderUser.Rights = CombineUserRights();
            return folderUser;
        }
    }
}
