// Stand-in for the client shell that hosts this module: the infrastructure interfaces and base
// classes the module builds on, and the shell's start, which does the host's part: the root work
// item with the shell's services over the in-memory MAM server, a main window with a menu, a tool
// bar and station workspaces, and the module loaded the way the host loads it.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Mam.Entity;
using Mam.Server;
using MamClient2.Infrastructure.Interface.Services;
using MamInfrastructure.Interface.ServerAgents;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;

namespace MamClient2.Infrastructure.Interface.Constants
{
    public class StationTitles
    {
        public const string FolderStation = "Folder station";
    }

    public class UIExtensionSiteNames { }

    public class WorkspaceNames { }
}

namespace MamClient2.Infrastructure.Interface.Services
{
    public interface IShellUIExtensionServiceProvider
    {
        IShellUIExtensionService CreateService(WorkItem workItem);
    }

    public interface IStationShell
    {
        void CreateWorkspace(string name);
    }
}

namespace MamClient2.Infrastructure.Interface
{
    public class MamEventArgs<T> : EventArgs
    {
        public MamEventArgs(T data) { Data = data; }
        public T Data { get; set; }
    }

    public interface IClientEntrance { IServerHandle ServerHandle { get; } }

    public interface IMessageBoxService { bool AskYesNo(string message, string caption); }

    public interface IIdNameTranslateService
    {
        string GetUserName(int userId);
        string GetRoleName(int roleId);
    }

    public interface IUserCanDoWhatService { bool Can(UserManageRights rights); }

    public interface IShellUIExtensionService
    {
        void AddTopMenu(string text);
        void AddToolBarSeparator();
        void AddSubmenuItemAndButton(string topMenu, Command command, string text, Image image);
    }

    public abstract class Presenter<TView>
    {
        public TView View { get; set; }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public virtual void OnViewReady() { }

        public void CloseView()
        {
            Control view = (Control)(object)View;
            ((IWorkspace)view.Parent).Close(view);
        }
    }

    /// <summary>The presenter of a station's layout view: adds the station's tool bar buttons when the view is ready.</summary>
    public abstract class StationPresenter<TView> : Presenter<TView>
    {
        private readonly LayoutManager _layoutManager = new LayoutManager();

        protected abstract string StationId { get; }
        protected abstract void AddToolBarButtons();
        protected LayoutManager LayoutManager { get { return _layoutManager; } }

        public override void OnViewReady()
        {
            base.OnViewReady();
            AddToolBarButtons();
        }

        protected void ShowViewInWorkspace<TSmartPart>(string workspaceName)
        {
            WorkItem.Workspaces[workspaceName].Show(WorkItem.Items.AddNew<TSmartPart>());
        }
    }

    /// <summary>The host keeps a station's docking layout; this shell saves none, so there is nothing to load.</summary>
    public class LayoutManager
    {
        public void LoadLayout() { }
    }

    public abstract class WorkItemController
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public abstract void Run();

        protected void ShowViewInWorkspace<TSmartPart>(string workspaceName)
        {
            WorkItem.Workspaces[workspaceName].Show(WorkItem.Items.AddNew<TSmartPart>());
        }
    }

    public class ControlledWorkItem<TController> : WorkItem where TController : WorkItemController
    {
        public TController Controller { get; private set; }

        protected override void OnBuiltUp()
        {
            Controller = Items.AddNew<TController>();
        }
    }
}

namespace MamClient2.Shell
{
    using MamClient2.Infrastructure.Interface;

    /// <summary>The login user's session on the server, and the services read from it.</summary>
    public class ClientEntrance : IClientEntrance, IIdNameTranslateService, IUserCanDoWhatService
    {
        private readonly MamUser _loginUser;

        public ClientEntrance(IServerHandle server, string userName)
        {
            ServerHandle = server;
            _loginUser = new System.Collections.Generic.List<MamUser>(server.UserManager.Users).Find(u => u.UserName == userName);
        }

        public IServerHandle ServerHandle { get; private set; }

        public bool Can(UserManageRights rights) { return (_loginUser.ManageRights & rights) == rights; }

        public string GetUserName(int userId)
        {
            return new System.Collections.Generic.List<MamUser>(ServerHandle.UserManager.Users).Find(u => u.Id == userId).UserName;
        }

        public string GetRoleName(int roleId)
        {
            return new System.Collections.Generic.List<MamRole>(ServerHandle.UserManager.Roles).Find(r => r.Id == roleId).Name;
        }
    }

    /// <summary>The main window: a menu, a tool bar and one tab a station.</summary>
    public class ShellForm : Form, IStationShell, IShellUIExtensionServiceProvider, IShellUIExtensionService, IMessageBoxService
    {
        private readonly MenuStrip _menu = new MenuStrip();
        private readonly ToolStrip _toolBar = new ToolStrip();
        private readonly TabControl _stations = new TabControl { Dock = DockStyle.Fill };

        public ShellForm()
        {
            Text = "MAM client";
            Size = new Size(1000, 650);
            Controls.Add(_stations);
            Controls.Add(_toolBar);
            Controls.Add(_menu);
            MainMenuStrip = _menu;
        }

        public WorkItem RootWorkItem { get; set; }

        public void CreateWorkspace(string name)
        {
            TabPage page = new TabPage(name);
            DeckWorkspace workspace = new DeckWorkspace { Name = name, Dock = DockStyle.Fill };
            page.Controls.Add(workspace);
            _stations.TabPages.Add(page);
            RootWorkItem.Workspaces.Add(workspace, name);
        }

        public IShellUIExtensionService CreateService(WorkItem workItem) { return this; }

        public void AddTopMenu(string text) { _menu.Items.Add(text); }

        public void AddToolBarSeparator() { _toolBar.Items.Add(new ToolStripSeparator()); }

        public void AddSubmenuItemAndButton(string topMenu, Command command, string text, Image image)
        {
            foreach (ToolStripMenuItem top in _menu.Items)
            {
                if (top.Text == topMenu) command.AddInvoker(top.DropDownItems.Add(text, image), "Click");
            }
            ToolStripButton button = new ToolStripButton(text, image);
            _toolBar.Items.Add(button);
            command.AddInvoker(button, "Click");
        }

        public bool AskYesNo(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }

    public static class ShellApplication
    {
        /// <summary>The modules the host loads, by assembly name, from the shell's folder.</summary>
        private static readonly string[] ModuleAssemblies = { "MamClient2.FolderStation" };

        /// <summary>Usage: MamShell.exe DATA_FILE LOGIN_USER_NAME</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.Run(Start(args[0], args[1]));
        }

        /// <summary>Builds the shell for the login user over the data file and loads the modules.</summary>
        public static ShellForm Start(string dataFile, string userName)
        {
            ShellForm shell = new ShellForm();
            WorkItem root = new WorkItem();
            shell.RootWorkItem = root;
            ClientEntrance entrance = new ClientEntrance(new XmlFileServer(dataFile), userName);
            root.Services.Add<IClientEntrance>(entrance);
            root.Services.Add<IIdNameTranslateService>(entrance);
            root.Services.Add<IUserCanDoWhatService>(entrance);
            root.Services.Add<IMessageBoxService>(shell);
            root.Services.Add<IStationShell>(shell);
            root.Services.Add<IShellUIExtensionServiceProvider>(shell);
            root.Services.Add<IStatePersistenceService>(new MemoryStatePersistenceService());
            foreach (string assemblyName in ModuleAssemblies)
            {
                foreach (Type type in Assembly.Load(assemblyName).GetTypes())
                {
                    if (typeof(ModuleInit).IsAssignableFrom(type)) ((ModuleInit)root.Items.AddNew(type)).Load();
                }
            }
            return shell;
        }
    }
}
