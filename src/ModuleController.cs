/*
 * Starts the folder station module. Run names the work item, registers a shell UI extension
 * service for it, creates the station workspace and shows a LayoutView in it. It then restores
 * saved work item state if the persistence service holds an entry under that ID.
 */
namespace MamClient2.FolderStation
{
    using System.Windows.Forms;

    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.Commands;
    using Microsoft.Practices.CompositeUI.Services;
    using Mam.Entity;
    using MamInfrastructure.Interface.ServerAgents;
    using MamClient2.Infrastructure.Interface;
    using MamClient2.Infrastructure.Interface.Services;
    using MamClient2.FolderStation.Properties;

    public class ModuleController : WorkItemController
    {        
        public override void Run()
        {  
            // The ID is set first because the persistence check at the end of Run looks up saved
            // state under this key.
            WorkItem.ID = "FolderStationID";

            AddServices();
            ExtendMenu();
            ExtendToolStrip();
            AddViews();

            if (WorkItem.Services.Get<IStatePersistenceService>().Contains(WorkItem.ID))
            {
                WorkItem.Load();
            }
        }

        private void AddServices()
        {
            // The extension service is built for this work item by a provider already registered
            // in the container, then added under the IShellUIExtensionService interface.
            WorkItem.Services.Add<IShellUIExtensionService>(
                WorkItem.Services.Get<IShellUIExtensionServiceProvider>().CreateService(WorkItem));
        }
      
        private void ExtendMenu()
        {
        }

        private void ExtendToolStrip()
        {
        }

       
        private void AddViews()
        {
            // The workspace is created under the same title that ShowViewInWorkspace uses on the
            // next line to place the LayoutView.
            WorkItem.Services.Get<IStationShell>().CreateWorkspace(Infrastructure.Interface.Constants.StationTitles.FolderStation);
            ShowViewInWorkspace<LayoutView>(Infrastructure.Interface.Constants.StationTitles.FolderStation);
        }
    }
}
