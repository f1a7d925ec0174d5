namespace MamClient2.FolderStation
{
    /// <summary>
    /// What a save does to the sub-folders of the saved folder.
    /// </summary>
    public enum SubFolderOption
    {
        /// <summary>Only the folder itself is saved.</summary>
        NotApply,
        /// <summary>Every sub-folder gets the folder's users and defaults.</summary>
        AllSame,
        /// <summary>The selected changes are replayed on every sub-folder.</summary>
        RepeatSteps
    }
}
