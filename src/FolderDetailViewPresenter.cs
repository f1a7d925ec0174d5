/*
 * Drives the folder detail view. It keeps a deep copy of the folder as it was when selected,
 * guards against leaving unsaved edits, lets the user add or remove folder users, and saves
 * through the server's folder manager. When saving, the RunningParams flag
 * FolderModifyNotNeedAuditor chooses between two paths: a plain confirmed update, or a dialog
 * built from the differences between the stored copy and View.Folder. In that dialog the user may
 * replay the chosen changes onto every descendant folder, each found through the full folder list.
 * After any save the view is marked unmodified and ReloadAllFolders is published.
 */
using System;
using System.Collections.Generic;
using Mam;
using Mam.Entity;
using Mam.Server;
using MamClient2.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using MamClient2.Infrastructure.Interface.Constants;
using DevExpress.XtraEditors;
using Microsoft.Practices.CompositeUI.Commands;

namespace MamClient2.FolderStation
{
    public class FolderDetailViewPresenter : Presenter<IFolderDetailView>
    {
        #region Fields

        /// <summary>
        /// Set by the ClientEntrance setter and null until that dependency is injected.
        /// </summary>
        private IUserManager _userMgr;
        private IFolderManager _folderMgr;
        private IMessageBoxService _msgBoxSvc;

        /// <summary>
        /// Baseline taken when a folder is selected; FolderDifferencePicker compares it with
        /// View.Folder to list what changed.
        /// </summary>
        private MamFolder _oriFolder;

        #endregion //Fields

        #region Events

        [EventPublication("ReloadAllFolders")]
        public event EventHandler<EventArgs> ReloadAllFolders;
        /// <summary>
        /// Raised after each completed save; the event args passed are null.
        /// </summary>
        protected virtual void FireReloadAllFolders()
        {
            if (ReloadAllFolders != null)
            {
                ReloadAllFolders(this, null);
            }
        }

        #endregion //Events

        #region Service Dependencies

        /// <summary>
        /// Only the user and folder managers are kept from the injected entrance; the entrance
        /// itself is not stored.
        /// </summary>
        [ServiceDependency]
        public IClientEntrance ClientEntrance
        {
            set
            {
                _userMgr = value.ServerHandle.UserManager;
                _folderMgr = value.ServerHandle.FolderManager;
            }
        }

        /// <summary>
        /// Looked up from the work item's services on every access rather than cached.
        /// </summary>
        public IIdNameTranslateService NameTransSvc
        {
            get { return WorkItem.Services.Get<IIdNameTranslateService>(); }
        }

        [ServiceDependency]
        public IMessageBoxService MsgBoxSvc
        {
            set { _msgBoxSvc = value; }
        }

        /// <summary>
        /// Read from the client entrance on every access, so SaveFolder tests the flags as they are
        /// at save time.
        /// </summary>
        public Mam.MamServerRunningParams RunningParams
        {
            get
            {
                return WorkItem.Services.Get<IClientEntrance>().ServerHandle.RunningParams;
            }
        }

        #endregion //Service Dependencies
 
        #region Presenter Initialisation

        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        #endregion   //Presenter Initialisation

        #region Action Subscriptions

        public void OnCloseView()
        {
            CloseView();
        }

        #endregion //Action Subscriptions

        #region Event Subscriptions & Handlers

        /// <summary>
        /// The clone is stored before the view receives the event's folder, so the baseline
        /// reflects the folder as selected.
        /// </summary>
        [EventSubscription("FolderSelected", ThreadOption.UserInterface)]
        public void OnFolderSelected(object sender, MamEventArgs<MamFolder> eventArgs)
        {
            _oriFolder = XmlUtility.DeepClone<MamFolder>(eventArgs.Data);
            View.Folder = eventArgs.Data;
        }

        /// <summary>
        /// Runs on the publisher's thread. Data is set to false only when the view reports unsaved
        /// edits and the user picks Cancel, which is the default button; otherwise Data is left
        /// untouched.
        /// </summary>
        [EventSubscription("BeforeFolderSelected", ThreadOption.Publisher)]
        public void OnBeforeFolderSelected(object sender, MamEventArgs<bool> eventArgs)
        {
            if (View.IsFolderModified && XtraMessageBox.Show(Properties.Resources.FolderModified_IgnoreAll, Properties.Resources.Warning, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Cancel)
            {
                eventArgs.Data = false;
            }
        }

        #endregion

        #region Others

        /// <summary>
        /// Returns the collection from _userMgr.Users with the first user named exactly "admin"
        /// removed from it. The break leaves the loop right after Remove, so enumeration does not
        /// go on over the changed collection.
        /// </summary>
        public ICollection<MamUser> AllUsers
        {
            get
            {
                ICollection<MamUser> users = _userMgr.Users;
                foreach (MamUser user in users)
                {
                    if (user.UserName == "admin")
                    {
                        users.Remove(user);
                        break;
                    }
                }
                return users;
            }
        }

        [CommandHandler("AddFolderUser")]
        public void AddFolderUser(object sender, EventArgs args)
        {
            // Offers every user except admin plus all roles. The form is disposed whether or not
            // the dialog returns OK.
            AddFolderUserForm form = new AddFolderUserForm(AllUsers, _userMgr.Roles);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                View.AddUsers(form.SelectedUsers);
            }
            form.Dispose();
        }

        [CommandHandler("RemoveFolderUser")]
        public void RemoveFolderUser(object sender, EventArgs args)
        {
            // Nothing is removed unless the answer is Yes; the view's current selection decides
            // which users go.
            if (_msgBoxSvc.AskYesNo(Properties.Resources.AreYouSureDeleteSelectedFolderUsers, Properties.Resources.RemoveFolderUser))
            {
                View.RemoveSelectedUsers();
            }
        }

        [CommandHandler("Save Folder")]
        public void SaveFolder(object sender, EventArgs args)
        {
            MamFolder folder = View.Folder;
            // With the flag set, this folder alone gets one confirmed update. With it clear, the
            // difference dialog is shown, which can also change descendant folders.
            if ((RunningParams & MamServerRunningParams.FolderModifyNotNeedAuditor) != 0)
            {
                if (_msgBoxSvc.AskYesNo(Properties.Resources.AreYouSureSaveFolder, Properties.Resources.SaveFolder))
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // Passes false as the second argument, the same value used for every update
                    // below except the AllSame option.
                    _folderMgr.UpdateFolder(folder, false);
                    View.SetUnmodified();
                    FireReloadAllFolders();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
            else
            {
                SaveFolderWithUserPickSubFolderOption(folder);
            }
        }

        /// <summary>
        /// Builds the change list from _oriFolder and the edited folder, then lets SaveFolderForm
        /// choose how subfolders are handled. Nothing is saved unless the dialog returns OK.
        /// </summary>
        private void SaveFolderWithUserPickSubFolderOption(MamFolder folder)
        {
            FolderDifferencePicker picker = new FolderDifferencePicker(NameTransSvc, _oriFolder, folder);
            SaveFolderForm form = new SaveFolderForm(picker.UpdatedUsers);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // RepeatSteps saves the parent first. Then, for each descendant, it replays the
                // selected changes onto that folder's own user list before saving it, so entries
                // not named in the change list stay as they were.
                if (form.SubFolderOption == SubFolderOption.RepeatSteps)
                {
                    _folderMgr.UpdateFolder(folder, false);
                    foreach (MamFolder subFolder in CollectAllSubFolders(folder))
                    {
                        ApplyFolderModifySteps(subFolder, form.UserUpdateInfoList);
                        _folderMgr.UpdateFolder(subFolder, false);
                    }
                }
                else
                {
                    // For the other options only this folder is sent; the second argument is true
                    // exactly when AllSame was chosen.
                    _folderMgr.UpdateFolder(folder, form.SubFolderOption == SubFolderOption.AllSame);
                }

                View.SetUnmodified();
                FireReloadAllFolders();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            form.Dispose();
        }

        /// <summary>
        /// Collects every descendant, not just direct children, by sweeping the full folder list
        /// until a pass adds nothing. Example: the selected folder is 1, and the list holds 3
        /// (parent 2) before 2 (parent 1). Pass one adds 2, pass two adds 3, and pass three adds
        /// nothing, ending the loop. The starting folder seeds the dictionary so its children
        /// match, and it is removed before returning.
        /// </summary>
        private IEnumerable<MamFolder> CollectAllSubFolders(MamFolder folder)
        {
            List<MamFolder> allFolders = new List<MamFolder>(_folderMgr.Folders);
            Dictionary<int, MamFolder> subFolders = new Dictionary<int, MamFolder>();
            subFolders.Add(folder.Id, folder);
            bool moreSubFound = true;
            while (moreSubFound)
            {
                moreSubFound = false;
                foreach (MamFolder potentialSub in allFolders)
                {
                    // The check on the folder's own Id stops a folder from being added twice,
                    // which is what lets the loop end.
                    if (!subFolders.ContainsKey(potentialSub.Id) && subFolders.ContainsKey(potentialSub.ParentId))
                    {
                        subFolders.Add(potentialSub.Id, potentialSub);
                        moreSubFound = true;
                    }
                }
            }
            subFolders.Remove(folder.Id);
            return subFolders.Values;
        }

        /// <summary>
        /// Entries with Selected false are skipped. A removal deletes the matching user or role
        /// entry. The Other row replaces the folder's default visibility and rights. Any other row
        /// adds a new entry or overwrites an existing one.
        /// </summary>
        private void ApplyFolderModifySteps(MamFolder folder, IEnumerable<FolderUserUpdateInfo> infoList)
        {
            foreach (FolderUserUpdateInfo info in infoList)
            {
                if (info.Selected)
                {
                    if (info.IsRemove)
                    {
                        RemoveFolderUser(folder, info.Row.CreateFolderUser());
                    }
                    else
                    {
                        if (info.Row.UserType == FolderUserType.Other)
                        {
                            folder.DefaultFolderVisible = info.Row.FolderVisible;
                            folder.DefaultRights = info.Row.CombineUserRights();
                        }
                        else
                        {
                            AddOrUpdateFolderUser(folder, info.Row.CreateFolderUser());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches on the UserId and RoleId pair and removes only the first match. The loop runs
        /// over a copy, so removing from folder.Users does not disturb the enumeration.
        /// </summary>
        private void RemoveFolderUser(MamFolder folder, MamFolderUser user)
        {
            foreach (MamFolderUser u in new List<MamFolderUser>(folder.Users))
            {
                if (u.UserId == user.UserId && u.RoleId == user.RoleId)
                {
                    folder.Users.Remove(u);
                    break;
                }
            }
        }

        /// <summary>
        /// An entry with the same UserId and RoleId has its visibility and rights updated in place;
        /// the given user is appended only when no such entry exists.
        /// </summary>
        private void AddOrUpdateFolderUser(MamFolder folder, MamFolderUser user)
        {
            foreach (MamFolderUser u in new List<MamFolderUser>(folder.Users))
            {
                if (u.UserId == user.UserId && u.RoleId == user.RoleId)
                {
                    u.FolderVisible = user.FolderVisible;
                    u.Rights = user.Rights;
                    return;
                }
            }

            folder.Users.Add(user);
        }

        #endregion
    }
}
