/*
 * Folder-station workspace names, all inherited from the shared infrastructure constants class.
 */
namespace MamClient2.FolderStation.Constants
{
    public class WorkspaceNames : MamClient2.Infrastructure.Interface.Constants.WorkspaceNames
    {
    }
}
