namespace MamClient2.FolderStation
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the changes of a save, each with a check box for whether it is replayed, and asks
    /// what the save does to the sub-folders.
    /// </summary>
    public partial class SaveFolderForm : DevExpress.XtraEditors.XtraForm
    {
        private List<FolderUserUpdateInfo> _userUpdateInfoList;
        private int _sortColumn = -1;
        private bool _sortAscending;

        public SaveFolderForm(List<FolderUserUpdateInfo> userUpdateInfoList)
        {
            InitializeComponent();
            _userUpdateInfoList = userUpdateInfoList;
        }

        /// <summary>
        /// The changes in the order they were found, with the user's checks in Selected after OK.
        /// </summary>
        public List<FolderUserUpdateInfo> UserUpdateInfoList
        {
            get { return _userUpdateInfoList; }
        }

        public SubFolderOption SubFolderOption
        {
            get
            {
                if (_radioAllSame.Checked)
                {
                    return SubFolderOption.AllSame;
                }
                return _radioRepeatSteps.Checked ? SubFolderOption.RepeatSteps : SubFolderOption.NotApply;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (FolderUserUpdateInfo info in _userUpdateInfoList)
            {
                ListViewItem item = new ListViewItem(new string[] { info.Operation, info.UserName, info.FolderVisible,
                    info.CanUpload, info.CanAuditMedia, info.CanCatalog, info.CanAuditCatalog, info.CanDownload });
                item.Checked = info.Selected;
                item.Tag = info;
                _listViewSteps.Items.Add(item);
            }
        }

        /// <summary>
        /// The first click on a column sorts it ascending, the next one descending.
        /// </summary>
        private void _listViewSteps_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            _sortAscending = e.Column != _sortColumn || !_sortAscending;
            _sortColumn = e.Column;
            _listViewSteps.ListViewItemSorter = new ListViewItemComparer(e.Column, _sortAscending);
        }

        private void _buttonOK_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in _listViewSteps.Items)
            {
                ((FolderUserUpdateInfo)item.Tag).Selected = item.Checked;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
