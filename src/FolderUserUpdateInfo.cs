/*
 * Presents one pending add/update or delete of a folder user row as text. Operation names the
 * action and appends the user type name unless the type is Other. UserName passes straight
 * through. Each permission property gives the YesTag resource when the row's flag is true and an
 * empty string otherwise. Only Selected can change after construction; the row and the remove flag
 * are fixed by the constructor.
 */
using System.Windows.Forms;

using Mam.Entity;
using MamClient2.FolderStation.Properties;

namespace MamClient2.FolderStation
{
    public class FolderUserUpdateInfo
    {
        bool _isRemove;
        FolderUserDataRow _userRow;
        public FolderUserDataRow Row
        {
            get
            {
                return _userRow;
            }
        }

        /// <summary>
        /// The initial true is always overwritten by the constructor's argument.
        /// </summary>
        bool _selected = true;

        public FolderUserUpdateInfo(bool selected, bool isRemove, FolderUserDataRow userRow)
        {
            _selected = selected;
            _isRemove = isRemove;
            _userRow = userRow;
        }

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
            }
        }

        public bool IsRemove
        {
            get { return _isRemove; }
        }

        public string Operation
        {
            get
            {
                // The type name is appended directly, with no separator. For example, a removal of
                // a row whose UserType is not Other yields Resources.Delete followed immediately
                // by UserTypeName.
                string operation = _isRemove ? Resources.Delete : Resources.AddOrUpdate;
                if (_userRow.UserType != FolderUserType.Other)
                {
                    operation += _userRow.UserTypeName;
                }
                return operation;
            }
        }

        public string UserName
        {
            get
            {
                return _userRow.UserName;
            }
        }

        public string FolderVisible
        {
            get
            {
                // A false flag maps to an empty string rather than a "no" text, so only granted
                // permissions show a mark. CanUpload, CanAuditMedia, CanCatalog, CanAuditCatalog
                // and CanDownload follow the same pattern.
                if (!_userRow.FolderVisible)
                {
                    return "";
                }

                return Resources.YesTag;
            }
        }

        public string CanUpload
        {
            get
            {
                if (!_userRow.CanUpload)
                {
                    return "";
                }

                return Resources.YesTag;
            }
        }

        public string CanAuditMedia
        {
            get
            {
                if (!_userRow.CanAuditMedia)
                {
                    return "";
                }

                return Resources.YesTag;
            }
        }

        public string CanCatalog
        {
            get
            {
                if (!_userRow.CanCatalog)
                {
                    return "";
                }

                return Resources.YesTag;
            }
        }


        public string CanAuditCatalog
        {
            get
            {
                if (!_userRow.CanAuditCatalog)
                {
                    return "";
                }

                return Resources.YesTag;
            }
        }

        public string CanDownload
        {
            get
            {
                if (!_userRow.CanDownload)
                {
                    return "";
                }

                return Resources.YesTag;
            }
        }
    }
}
