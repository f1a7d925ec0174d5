namespace MamClient2.FolderStation
{
    using System.Windows.Forms;
    using MamClient2.FolderStation.Properties;

    partial class FolderDetailView
    {
        private void InitializeComponent()
        {
            this._labelFolderName = new System.Windows.Forms.Label();
            this._textBoxFolderName = new System.Windows.Forms.TextBox();
            this._gridFolderUsers = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this._gridFolderUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // _labelFolderName
            // 
            this._labelFolderName.AutoSize = true;
            this._labelFolderName.Location = new System.Drawing.Point(8, 11);
            this._labelFolderName.Name = "_labelFolderName";
            this._labelFolderName.Text = Resources.FolderName;
            // 
            // _textBoxFolderName
            // 
            this._textBoxFolderName.Location = new System.Drawing.Point(90, 8);
            this._textBoxFolderName.Name = "_textBoxFolderName";
            this._textBoxFolderName.Size = new System.Drawing.Size(260, 21);
            this._textBoxFolderName.TextChanged += new System.EventHandler(this.MarkModified);
            // 
            // _gridFolderUsers
            // 
            this._gridFolderUsers.AllowUserToAddRows = false;
            this._gridFolderUsers.AllowUserToDeleteRows = false;
            this._gridFolderUsers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._gridFolderUsers.AutoGenerateColumns = false;
            this._gridFolderUsers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this._gridFolderUsers.Columns.AddRange(new DataGridViewColumn[] {
                Column(new DataGridViewTextBoxColumn(), "UserTypeName", Resources.Type),
                Column(new DataGridViewTextBoxColumn(), "UserName", Resources.Name),
                Column(new DataGridViewCheckBoxColumn(), "FolderVisible", Resources.FolderVisible),
                Column(new DataGridViewCheckBoxColumn(), "CanUpload", Resources.Upload),
                Column(new DataGridViewCheckBoxColumn(), "CanAuditMedia", Resources.AuditMedia),
                Column(new DataGridViewCheckBoxColumn(), "CanCatalog", Resources.Catalog),
                Column(new DataGridViewCheckBoxColumn(), "CanAuditCatalog", Resources.AuditCatalog),
                Column(new DataGridViewCheckBoxColumn(), "CanDownload", Resources.Download)});
            this._gridFolderUsers.Location = new System.Drawing.Point(0, 38);
            this._gridFolderUsers.Name = "_gridFolderUsers";
            this._gridFolderUsers.RowHeadersVisible = false;
            this._gridFolderUsers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this._gridFolderUsers.Size = new System.Drawing.Size(600, 362);
            this._gridFolderUsers.CellContentClick += new DataGridViewCellEventHandler(this._gridFolderUsers_CellContentClick);
            this._gridFolderUsers.CellValueChanged += new DataGridViewCellEventHandler(this.MarkModified);
            // 
            // FolderDetailView
            // 
            this.Controls.Add(this._labelFolderName);
            this.Controls.Add(this._textBoxFolderName);
            this.Controls.Add(this._gridFolderUsers);
            this.Name = "FolderDetailView";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this._gridFolderUsers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A column bound to one property of FolderUserDataRow; only the flag columns are editable.
        /// </summary>
        private static DataGridViewColumn Column(DataGridViewColumn column, string propertyName, string headerText)
        {
            column.DataPropertyName = propertyName;
            column.HeaderText = headerText;
            column.ReadOnly = column is DataGridViewTextBoxColumn;
            return column;
        }

        private System.Windows.Forms.Label _labelFolderName;
        private System.Windows.Forms.TextBox _textBoxFolderName;
        private System.Windows.Forms.DataGridView _gridFolderUsers;
    }
}
