namespace MamClient2.FolderStation
{
    /// <summary>
    /// What a folder entry names: a user, a role, or the folder's defaults for everyone else.
    /// </summary>
    public enum FolderUserType
    {
        User,
        Role,
        Other
    }
}
