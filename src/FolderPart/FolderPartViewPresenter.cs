using System;
using Mam.Entity;
using Mam.Server;
using MamClient2.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using MamClient2.FolderStation.Properties;

namespace MamClient2.FolderPart
{
    /// <summary>
    /// Presenter of the folder tree. It tells the station which folder is selected, lets the
    /// detail view keep a modified folder, and creates and deletes folders on the server.
    /// </summary>
    public class FolderPartViewPresenter : Presenter<IFolderPartView>
    {
        private IFolderManager _folderMgr;
        private IMessageBoxService _msgBoxSvc;

        [EventPublication("BeforeFolderSelected")]
        public event EventHandler<MamEventArgs<bool>> BeforeFolderSelected;

        [EventPublication("FolderSelected")]
        public event EventHandler<MamEventArgs<MamFolder>> FolderSelected;

        [ServiceDependency]
        public IClientEntrance ClientEntrance
        {
            set { _folderMgr = value.ServerHandle.FolderManager; }
        }

        [ServiceDependency]
        public IMessageBoxService MsgBoxSvc
        {
            set { _msgBoxSvc = value; }
        }

        /// <summary>
        /// Shows the server's folders and selects the first one.
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();
            View.ShowFolders(_folderMgr.Folders, 0);
        }

        /// <summary>
        /// Asks the subscribers whether another folder may be selected; any of them can answer false.
        /// </summary>
        public bool OnBeforeFolderSelected()
        {
            MamEventArgs<bool> args = new MamEventArgs<bool>(true);
            if (BeforeFolderSelected != null)
            {
                BeforeFolderSelected(this, args);
            }
            return args.Data;
        }

        public void OnFolderSelected(MamFolder folder)
        {
            if (FolderSelected != null)
            {
                FolderSelected(this, new MamEventArgs<MamFolder>(folder));
            }
        }

        /// <summary>
        /// Reloads the tree from the server and selects the same folder again. The arguments are
        /// null.
        /// </summary>
        [EventSubscription("ReloadAllFolders", ThreadOption.UserInterface)]
        public void OnReloadAllFolders(object sender, EventArgs eventArgs)
        {
            View.ShowFolders(_folderMgr.Folders, View.SelectedFolder.Id);
        }

        [CommandHandler("CreateFolder")]
        public void CreateFolder(object sender, EventArgs args)
        {
            MamFolder folder = _folderMgr.CreateFolder(View.SelectedFolder.Id, Resources.Folder);
            View.ShowFolders(_folderMgr.Folders, folder.Id);
        }

        /// <summary>
        /// Deletes the selected folder with its sub-folders, then selects its parent.
        /// </summary>
        [CommandHandler("DeleteFolder")]
        public void DeleteFolder(object sender, EventArgs args)
        {
            MamFolder folder = View.SelectedFolder;
            if (_msgBoxSvc.AskYesNo(folder.Name, Resources.DeleteFolder))
            {
                _folderMgr.DeleteFolder(folder.Id);
                View.ShowFolders(_folderMgr.Folders, folder.ParentId);
            }
        }
    }
}
