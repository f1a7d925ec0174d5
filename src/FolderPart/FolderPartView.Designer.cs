namespace MamClient2.FolderPart
{
    partial class FolderPartView
    {
        private void InitializeComponent()
        {
            this._treeFolders = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // _treeFolders
            // 
            this._treeFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this._treeFolders.HideSelection = false;
            this._treeFolders.Name = "_treeFolders";
            this._treeFolders.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._treeFolders_BeforeSelect);
            this._treeFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._treeFolders_AfterSelect);
            // 
            // FolderPartView
            // 
            this.Controls.Add(this._treeFolders);
            this.Name = "FolderPartView";
            this.Size = new System.Drawing.Size(220, 500);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView _treeFolders;
    }
}
