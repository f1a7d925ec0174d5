namespace MamClient2.FolderStation
{
    partial class AddFolderUserForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this._buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this._listViewAllUsers = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this._listViewAllRoles = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._listViewAllUsers)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._listViewAllRoles)).BeginInit();
            this.SuspendLayout();
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(293, 53);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 25);
            this._buttonCancel.TabIndex = 1;
            this._buttonCancel.Text = global::MamClient2.FolderStation.Properties.Resources.Cancel;
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(293, 20);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 25);
            this._buttonOK.TabIndex = 0;
            this._buttonOK.Text = global::MamClient2.FolderStation.Properties.Resources.OK;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(276, 387);
            this.xtraTabControl1.TabIndex = 9;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this._listViewAllUsers);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(267, 355);
            this.xtraTabPage1.Text = global::MamClient2.FolderStation.Properties.Resources.User;
            // 
            // _listViewAllUsers
            // 
            this._listViewAllUsers.CheckOnClick = true;
            this._listViewAllUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listViewAllUsers.Location = new System.Drawing.Point(0, 0);
            this._listViewAllUsers.Name = "_listViewAllUsers";
            this._listViewAllUsers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._listViewAllUsers.Size = new System.Drawing.Size(267, 355);
            this._listViewAllUsers.TabIndex = 7;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this._listViewAllRoles);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(267, 355);
            this.xtraTabPage2.Text = global::MamClient2.FolderStation.Properties.Resources.Role;
            // 
            // _listViewAllRoles
            // 
            this._listViewAllRoles.CheckOnClick = true;
            this._listViewAllRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listViewAllRoles.Location = new System.Drawing.Point(0, 0);
            this._listViewAllRoles.Name = "_listViewAllRoles";
            this._listViewAllRoles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._listViewAllRoles.Size = new System.Drawing.Size(267, 355);
            this._listViewAllRoles.TabIndex = 0;
            // 
            // AddFolderUserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 387);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddFolderUserForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = MamClient2.FolderStation.Properties.Resources.AddFolderUser;
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._listViewAllUsers)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._listViewAllRoles)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton _buttonCancel;
        private DevExpress.XtraEditors.SimpleButton _buttonOK;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.CheckedListBoxControl _listViewAllUsers;
        private DevExpress.XtraEditors.CheckedListBoxControl _listViewAllRoles;
    }
}
