/*
 * Shows a modal dialog where any number of users and roles can be checked and turns each checked
 * entry into a MamFolderUser record. The constructor keeps the two collections, OnLoad fills one
 * checked list per tab from them, and the OK click builds the records, sets DialogResult to OK and
 * closes the form. Callers read SelectedUsers after the dialog returns OK. The Cancel button
 * closes with DialogResult.Cancel without running that handler, so the list stays empty.
 */
namespace MamClient2.FolderStation
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors;

    using Mam.Entity;
    using MamClient2.FolderStation.Properties;

    public partial class AddFolderUserForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Held from the constructor until OnLoad; the foreach loops in ShowAllUsers and
        /// ShowAllRoles run over them when the form loads.
        /// </summary>
        private ICollection<MamUser> _allUsers = null;      
        private ICollection<MamRole> _allRoles = null;

        /// <summary>
        /// Filled only by the OK click; every entry has either UserId or RoleId set, with the other
        /// set to 0.
        /// </summary>
        private List<MamFolderUser> _selectedUsers = new List<MamFolderUser>();
        public ICollection<MamFolderUser> SelectedUsers
        {
            get
            {
                return _selectedUsers;
            }
        }

        public AddFolderUserForm(ICollection<MamUser> users, ICollection<MamRole> roles)
        {
            InitializeComponent();
            _allUsers = users;
            _allRoles = roles;
            // The designer gives the OK button no DialogResult, so this handler sets the result
            // itself once the list is built.
            _buttonOK.Click += new EventHandler(_buttonOK_Click);
        }

        /// <summary>
        /// When window Load, load all users.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowAllUsers();
            ShowAllRoles();
        }

        /// <summary>
        /// Show all users to list.
        /// </summary>
        private void ShowAllUsers()
        {
            foreach (MamUser u in _allUsers)
            {
                // The MamUser object itself is added, and the OK handler reads it back through
                // item.Value.
                _listViewAllUsers.Items.Add(u);                
            }
        }

        /// <summary>
        /// Show all users's roles to list.
        /// </summary>
        private void ShowAllRoles() 
        {
            foreach (MamRole role in _allRoles)
            {
                _listViewAllRoles.Items.Add(role);
            }
        }

        /// <summary>
        /// Click OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _buttonOK_Click(object sender, EventArgs e)
        {
            // Every record gets FolderVisible true and Rights None. User entries get RoleId 0, and
            // the role loop below gets UserId 0. For example, checking two users and one role
            // yields three records, users first.
            foreach (CheckedListBoxItem item in _listViewAllUsers.CheckedItems)
            {
                MamUser user = item.Value as MamUser;
                MamFolderUser fu = new MamFolderUser();
                fu.FolderVisible = true;
                fu.Rights = Mam.UserRights.None;
                fu.UserId = user.Id;
                fu.RoleId = 0;

                _selectedUsers.Add(fu);
            }

            foreach (CheckedListBoxItem item in _listViewAllRoles.CheckedItems)
            {
                MamRole role = item.Value as MamRole;
                MamFolderUser fu = new MamFolderUser();
                fu.FolderVisible = true;
                fu.Rights = Mam.UserRights.None;
                fu.RoleId = role.Id;
                fu.UserId = 0;

                _selectedUsers.Add(fu);
            }
            
            // Setting DialogResult before Close lets the caller's ShowDialog return OK.
            DialogResult = DialogResult.OK;
            Close();
        }  
    }
}
