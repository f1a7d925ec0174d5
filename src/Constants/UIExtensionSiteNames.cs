/*
 * Folder-station UI extension site names, all inherited from the shared infrastructure constants
 * class.
 */
using MamClient2.Infrastructure.Interface.Constants;

namespace MamClient2.FolderStation.Constants
{
    public class UIExtensionSiteNames : MamClient2.Infrastructure.Interface.Constants.UIExtensionSiteNames
    {
    }
}
