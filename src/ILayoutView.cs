namespace MamClient2.FolderStation
{
    /// <summary>
    /// The Folder station's layout: the folder tree in "FolderPartWorkspace" beside the folder
    /// detail view in "contentWorkspace".
    /// </summary>
    public interface ILayoutView
    {
    }
}
