namespace MamClient2.FolderStation
{
    using MamClient2.FolderStation.Properties;

    partial class SaveFolderForm
    {
        private void InitializeComponent()
        {
            this._listViewSteps = new System.Windows.Forms.ListView();
            this._radioNotApply = new System.Windows.Forms.RadioButton();
            this._radioAllSame = new System.Windows.Forms.RadioButton();
            this._radioRepeatSteps = new System.Windows.Forms.RadioButton();
            this._buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this._buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // _listViewSteps
            // 
            this._listViewSteps.CheckBoxes = true;
            this._listViewSteps.Columns.Add(Resources.OperationSteps, 120);
            this._listViewSteps.Columns.Add(Resources.Name, 90);
            this._listViewSteps.Columns.Add(Resources.FolderVisible, 60);
            this._listViewSteps.Columns.Add(Resources.Upload, 50);
            this._listViewSteps.Columns.Add(Resources.AuditMedia, 60);
            this._listViewSteps.Columns.Add(Resources.Catalog, 50);
            this._listViewSteps.Columns.Add(Resources.AuditCatalog, 60);
            this._listViewSteps.Columns.Add(Resources.Download, 50);
            this._listViewSteps.FullRowSelect = true;
            this._listViewSteps.Location = new System.Drawing.Point(12, 12);
            this._listViewSteps.Name = "_listViewSteps";
            this._listViewSteps.Size = new System.Drawing.Size(560, 220);
            this._listViewSteps.View = System.Windows.Forms.View.Details;
            this._listViewSteps.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this._listViewSteps_ColumnClick);
            // 
            // _radioNotApply
            // 
            this._radioNotApply.Checked = true;
            this._radioNotApply.Location = new System.Drawing.Point(12, 240);
            this._radioNotApply.Name = "_radioNotApply";
            this._radioNotApply.Size = new System.Drawing.Size(560, 22);
            this._radioNotApply.Text = Resources.NotApplyToSubfolder;
            // 
            // _radioAllSame
            // 
            this._radioAllSame.Location = new System.Drawing.Point(12, 264);
            this._radioAllSame.Name = "_radioAllSame";
            this._radioAllSame.Size = new System.Drawing.Size(560, 22);
            this._radioAllSame.Text = Resources.ApplyToSubfolderWithSameSetting;
            // 
            // _radioRepeatSteps
            // 
            this._radioRepeatSteps.Location = new System.Drawing.Point(12, 288);
            this._radioRepeatSteps.Name = "_radioRepeatSteps";
            this._radioRepeatSteps.Size = new System.Drawing.Size(560, 22);
            this._radioRepeatSteps.Text = Resources.ApplyToSubfolderWithOperations;
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(416, 320);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 25);
            this._buttonOK.Text = Resources.OK;
            this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(497, 320);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 25);
            this._buttonCancel.Text = Resources.Cancel;
            // 
            // SaveFolderForm
            // 
            this.ClientSize = new System.Drawing.Size(584, 357);
            this.Controls.Add(this._listViewSteps);
            this.Controls.Add(this._radioNotApply);
            this.Controls.Add(this._radioAllSame);
            this.Controls.Add(this._radioRepeatSteps);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveFolderForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.SaveFolder;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView _listViewSteps;
        private System.Windows.Forms.RadioButton _radioNotApply;
        private System.Windows.Forms.RadioButton _radioAllSame;
        private System.Windows.Forms.RadioButton _radioRepeatSteps;
        private DevExpress.XtraEditors.SimpleButton _buttonOK;
        private DevExpress.XtraEditors.SimpleButton _buttonCancel;
    }
}
