namespace MamClient2.FolderStation
{
    partial class LayoutView
    {
        private void InitializeComponent()
        {
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._folderPartWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this._contentWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.Name = "_splitContainer";
            this._splitContainer.Panel1.Controls.Add(this._folderPartWorkspace);
            this._splitContainer.Panel2.Controls.Add(this._contentWorkspace);
            this._splitContainer.Size = new System.Drawing.Size(800, 500);
            this._splitContainer.SplitterDistance = 220;
            // 
            // _folderPartWorkspace
            // 
            this._folderPartWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this._folderPartWorkspace.Name = "FolderPartWorkspace";
            // 
            // _contentWorkspace
            // 
            this._contentWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this._contentWorkspace.Name = "contentWorkspace";
            // 
            // LayoutView
            // 
            this.Controls.Add(this._splitContainer);
            this.Name = "LayoutView";
            this.Size = new System.Drawing.Size(800, 500);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer _splitContainer;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace _folderPartWorkspace;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace _contentWorkspace;
    }
}
