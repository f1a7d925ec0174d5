/*
 * Lays out the folder station. When its view is ready, it places the folder detail view and the
 * folder part view into their named workspaces, then loads the layout. It also adds the Folder
 * Manage menu and toolbar entries, bound by name to work item commands such as the AddFolderUser,
 * RemoveFolderUser and Save Folder handlers of FolderDetailViewPresenter.
 */
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using MamClient2.Infrastructure.Interface.Constants;
using MamClient2.Infrastructure.Interface;
using MamClient2.FolderPart;
using DevExpress.XtraEditors;

namespace MamClient2.FolderStation
{
    public class LayoutViewPresenter : StationPresenter<ILayoutView>
    {
        public Mam.MamServerRunningParams RunningParams
        {
            get
            {
                return WorkItem.Services.Get<IClientEntrance>().ServerHandle.RunningParams;
            }
        }

        public override void OnViewReady()
        {
            base.OnViewReady();
            ShowViewInWorkspace<FolderDetailView>("contentWorkspace");
            ShowViewInWorkspace<FolderPartView>("FolderPartWorkspace");
            // Called only after both views have been placed in their workspaces.
            LayoutManager.LoadLayout();
        }

        public void OnCloseView()
        {
            CloseView();
        }

        protected override void AddToolBarButtons()
        {
            IShellUIExtensionService shellUISvc = WorkItem.Services.Get<IShellUIExtensionService>();
            shellUISvc.AddTopMenu(Properties.Resources.FolderManage);
            shellUISvc.AddToolBarSeparator();
            shellUISvc.AddSubmenuItemAndButton(Properties.Resources.FolderManage, WorkItem.Commands["CreateFolder"], Properties.Resources.CreateFolder, Properties.Resources.folder_add);
            shellUISvc.AddSubmenuItemAndButton(Properties.Resources.FolderManage, WorkItem.Commands["DeleteFolder"], Properties.Resources.DeleteFolder, Properties.Resources.folder_delete);
            // The add and remove user buttons appear only when FolderModifyNotNeedAuditor is
            // clear, the same case in which SaveFolder uses the difference dialog.
            if ((RunningParams & Mam.MamServerRunningParams.FolderModifyNotNeedAuditor) == 0)
            {
                shellUISvc.AddSubmenuItemAndButton(Properties.Resources.FolderManage, WorkItem.Commands["AddFolderUser"], Properties.Resources.AddFolderUser, Properties.Resources.user_add);
                shellUISvc.AddSubmenuItemAndButton(Properties.Resources.FolderManage, WorkItem.Commands["RemoveFolderUser"], Properties.Resources.RemoveFolderUser, Properties.Resources.user_delete);
            }
            shellUISvc.AddSubmenuItemAndButton(Properties.Resources.FolderManage, WorkItem.Commands["Save Folder"], Properties.Resources.SaveFolder, Properties.Resources.disk);
        }

        #region Abstract Members Resolving

        /// <summary>
        /// Supplies StationTitles.FolderStation as the station id the base class asks for.
        /// </summary>
        protected override string StationId
        {
            get { return StationTitles.FolderStation; }
        }
        #endregion
    }
}
