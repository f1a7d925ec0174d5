/*
 * Loads the folder station module. After the base load it checks the current user's FolderManage
 * right. Only if that right is granted does it add a child ControlledWorkItem<ModuleController> to
 * the root work item and run its controller.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;
using Mam;
using Mam.Server;
using MamClient2.Infrastructure.Interface;

namespace MamClient2.FolderStation
{
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;

        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        public override void Load()
        {
            base.Load();

            // Without the right, the module adds no work item and runs nothing.
            if (!_rootWorkItem.Services.Get<IUserCanDoWhatService>().Can(UserManageRights.FolderManage)) return;

            ControlledWorkItem<ModuleController> workItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            workItem.Controller.Run();
        }
    }
}
