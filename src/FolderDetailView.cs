/*
 * Edits one folder's name and access rows in a bound grid. Setting Folder turns each folder entry
 * into a row and adds a last Other row for the folder's defaults. Getting Folder rebuilds a folder
 * from a deep copy of the one that was set, the rows and the name box. AddUsers and
 * RemoveSelectedUsers change the rows and keep the Other row last. Edits to the name, cell values
 * and row changes set a modified flag; setting Folder or calling SetUnmodified clears it.
 */
namespace MamClient2.FolderStation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Microsoft.Practices.CompositeUI;

    using Mam;
    using Mam.Entity;

    public partial class FolderDetailView : UserControl, IFolderDetailView
    {
        private FolderDetailViewPresenter _presenter;
        private MamFolder _folder;
        /// <summary>
        /// Bound to the grid, so adding, inserting or removing here changes the grid's rows. After
        /// Folder is set, the last item is the Other row.
        /// </summary>
        private BindingList<FolderUserDataRow> _rows = new BindingList<FolderUserDataRow>();
        private bool _isFolderModified;

        public FolderDetailView()
        {
            InitializeComponent();
            _gridFolderUsers.DataSource = _rows;
        }

        [CreateNew]
        public FolderDetailViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The presenter gets OnViewReady before base.OnLoad raises the Load event.
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        /// <summary>
        /// The getter builds the edited folder from a copy of the one that was set: entries from
        /// the user and role rows, defaults from the Other row, and the edited name.
        /// </summary>
        public MamFolder Folder
        {
            get
            {
                // Works on a deep copy, so the folder that was set stays as it was and the getter
                // can be called again. Folder must have been set first.
                MamFolder folder = XmlUtility.DeepClone<MamFolder>(_folder);
                folder.Name = _textBoxFolderName.Text;
                folder.Users.Clear();
                foreach (FolderUserDataRow row in _rows)
                {
                    if (row.UserType == FolderUserType.Other)
                    {
                        // The Other row is stored as the folder's defaults, not as an entry in
                        // Users.
                        folder.DefaultFolderVisible = row.FolderVisible;
                        folder.DefaultRights = row.CombineUserRights();
                    }
                    else
                    {
                        folder.Users.Add(row.CreateFolderUser());
                    }
                }
                return folder;
            }
            set
            {
                _folder = value;
                _rows.Clear();
                foreach (MamFolderUser folderUser in value.Users)
                {
                    // Rows are made with the presenter's NameTransSvc, so the presenter must
                    // already be set.
                    _rows.Add(FolderUserDataRow.CreateFrom(folderUser, _presenter.NameTransSvc));
                }
                _rows.Add(FolderUserDataRow.CreateFolderDefaultUserFrom(value));
                _textBoxFolderName.Text = value.Name;
                // Cleared last because assigning the name box text fires TextChanged, which calls
                // MarkModified and sets the flag.
                _isFolderModified = false;
            }
        }

        public bool IsFolderModified
        {
            get { return _isFolderModified; }
        }

        /// <summary>
        /// New rows go before the Other row; an entry that already has a row is skipped.
        /// </summary>
        public void AddUsers(ICollection<MamFolderUser> users)
        {
            foreach (MamFolderUser folderUser in users)
            {
                FolderUserDataRow newRow = FolderUserDataRow.CreateFrom(folderUser, _presenter.NameTransSvc);
                if (!HasRow(newRow))
                {
                    // Count - 1 is the Other row's index, so the new row goes just before it. For
                    // example, with two user rows and the Other row, the new row goes in at index
                    // 2 and the Other row moves to 3. With no rows, that index is -1 and Insert
                    // throws.
                    _rows.Insert(_rows.Count - 1, newRow);
                }
            }
            // Set even when every entry was skipped or the collection was empty.
            _isFolderModified = true;
        }

        /// <summary>
        /// The Other row stays even when it is selected.
        /// </summary>
        public void RemoveSelectedUsers()
        {
            // The selected items are collected first, because removing from the bound list changes
            // the grid's SelectedRows while it is being walked.
            List<FolderUserDataRow> selectedRows = new List<FolderUserDataRow>();
            foreach (DataGridViewRow gridRow in _gridFolderUsers.SelectedRows)
            {
                selectedRows.Add((FolderUserDataRow)gridRow.DataBoundItem);
            }
            foreach (FolderUserDataRow row in selectedRows)
            {
                if (row.UserType != FolderUserType.Other)
                {
                    _rows.Remove(row);
                }
            }
            _isFolderModified = true;
        }

        public void SetUnmodified()
        {
            _isFolderModified = false;
        }

        private bool HasRow(FolderUserDataRow newRow)
        {
            foreach (FolderUserDataRow row in _rows)
            {
                if (row.IsSame(newRow))
                {
                    return true;
                }
            }
            return false;
        }

        private void MarkModified(object sender, EventArgs e)
        {
            _isFolderModified = true;
        }

        /// <summary>
        /// A check box edit is committed at once, so the row's flag changes with the click.
        /// </summary>
        private void _gridFolderUsers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Committing pushes the check into the bound row. That raises CellValueChanged, which
            // calls MarkModified.
            _gridFolderUsers.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}
