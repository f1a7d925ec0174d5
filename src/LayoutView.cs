/*
 * Hosts the split layout that holds the workspaces named FolderPartWorkspace and contentWorkspace.
 * The injected presenter gets this view, and its OnViewReady runs before the Load event.
 */
namespace MamClient2.FolderStation
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Practices.CompositeUI;

    public partial class LayoutView : UserControl, ILayoutView
    {
        private LayoutViewPresenter _presenter;

        public LayoutView()
        {
            InitializeComponent();
        }

        [CreateNew]
        public LayoutViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            _presenter.OnViewReady();
            base.OnLoad(e);
        }
    }
}
