// Stand-in for the MAM server, which can't be had here: its entities and manager interfaces, and a
// small in-memory server over an XML data file, written back on every change. Like the remote
// server, every read returns copies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Mam.Entity;
using Mam.Server;

namespace Mam
{
    [Flags]
    public enum UserRights { None = 0, Upload = 1, AuditContent = 2, AddCatalog = 4, AuditCatalog = 8, Download = 16 }

    [Flags]
    public enum MamServerRunningParams { None = 0, FolderModifyNotNeedAuditor = 1 }

    public static class XmlUtility
    {
        public static T DeepClone<T>(T source)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, source);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}

namespace Mam.Entity
{
    [XmlType("Folder")]
    public class MamFolder
    {
        [XmlAttribute] public int Id { get; set; }
        [XmlAttribute] public int ParentId { get; set; }
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public bool DefaultFolderVisible { get; set; }
        [XmlAttribute] public UserRights DefaultRights { get; set; }
        public List<MamFolderUser> Users { get; set; }

        public MamFolder() { Users = new List<MamFolderUser>(); }
    }

    [XmlType("FolderUser")]
    public class MamFolderUser
    {
        [XmlAttribute] public int UserId { get; set; }
        [XmlAttribute] public int RoleId { get; set; }
        [XmlAttribute] public bool FolderVisible { get; set; }
        [XmlAttribute] public UserRights Rights { get; set; }
    }

    [XmlType("User")]
    public class MamUser
    {
        [XmlAttribute] public int Id { get; set; }
        [XmlAttribute] public string UserName { get; set; }
        [XmlAttribute] public UserManageRights ManageRights { get; set; }
        public override string ToString() { return UserName; }
    }

    [XmlType("Role")]
    public class MamRole
    {
        [XmlAttribute] public int Id { get; set; }
        [XmlAttribute] public string Name { get; set; }
        public override string ToString() { return Name; }
    }
}

namespace Mam.Server
{
    [Flags]
    public enum UserManageRights { None = 0, FolderManage = 1 }

    public interface IUserManager
    {
        ICollection<MamUser> Users { get; }
        ICollection<MamRole> Roles { get; }
    }

    public interface IFolderManager
    {
        ICollection<MamFolder> Folders { get; }
        void UpdateFolder(MamFolder folder, bool applyToSubFolders);
        MamFolder CreateFolder(int parentId, string name);
        void DeleteFolder(int folderId);
    }

    /// <summary>What the data file holds.</summary>
    [XmlRoot("MamServer")]
    public class MamServerData
    {
        [XmlAttribute] public Mam.MamServerRunningParams RunningParams { get; set; }
        public List<MamUser> Users { get; set; }
        public List<MamRole> Roles { get; set; }
        public List<MamFolder> Folders { get; set; }
    }

    /// <summary>The in-memory server over one data file.</summary>
    public class XmlFileServer : MamInfrastructure.Interface.ServerAgents.IServerHandle, IUserManager, IFolderManager
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(MamServerData));
        private readonly string _path;
        private readonly MamServerData _data;

        public XmlFileServer(string path)
        {
            _path = path;
            using (StreamReader reader = new StreamReader(path)) _data = (MamServerData)Serializer.Deserialize(reader);
        }

        public IUserManager UserManager { get { return this; } }
        public IFolderManager FolderManager { get { return this; } }
        public Mam.MamServerRunningParams RunningParams { get { return _data.RunningParams; } }

        public ICollection<MamUser> Users { get { return Mam.XmlUtility.DeepClone(_data.Users); } }
        public ICollection<MamRole> Roles { get { return Mam.XmlUtility.DeepClone(_data.Roles); } }
        public ICollection<MamFolder> Folders { get { return Mam.XmlUtility.DeepClone(_data.Folders); } }

        /// <summary>
        /// Stores the folder's name, users and defaults. With applyToSubFolders every descendant
        /// gets the same users and defaults.
        /// </summary>
        public void UpdateFolder(MamFolder folder, bool applyToSubFolders)
        {
            MamFolder stored = _data.Folders.Find(f => f.Id == folder.Id);
            stored.Name = folder.Name;
            List<MamFolder> targets = applyToSubFolders ? Descendants(folder.Id) : new List<MamFolder>();
            targets.Add(stored);
            foreach (MamFolder target in targets)
            {
                target.Users = Mam.XmlUtility.DeepClone(folder.Users);
                target.DefaultFolderVisible = folder.DefaultFolderVisible;
                target.DefaultRights = folder.DefaultRights;
            }
            Save();
        }

        public MamFolder CreateFolder(int parentId, string name)
        {
            MamFolder folder = new MamFolder { ParentId = parentId, Name = name };
            foreach (MamFolder f in _data.Folders) folder.Id = Math.Max(folder.Id, f.Id);
            folder.Id++;
            _data.Folders.Add(folder);
            Save();
            return Mam.XmlUtility.DeepClone(folder);
        }

        /// <summary>Removes the folder and all its descendants.</summary>
        public void DeleteFolder(int folderId)
        {
            List<MamFolder> removed = Descendants(folderId);
            _data.Folders.RemoveAll(f => f.Id == folderId || removed.Contains(f));
            Save();
        }

        private List<MamFolder> Descendants(int folderId)
        {
            List<MamFolder> found = new List<MamFolder>();
            foreach (MamFolder child in _data.Folders.FindAll(f => f.ParentId == folderId))
            {
                found.Add(child);
                found.AddRange(Descendants(child.Id));
            }
            return found;
        }

        private void Save()
        {
            using (StreamWriter writer = new StreamWriter(_path)) Serializer.Serialize(writer, _data);
        }
    }
}

namespace MamInfrastructure.Interface.ServerAgents
{
    /// <summary>The client's handle on the server.</summary>
    public interface IServerHandle
    {
        IUserManager UserManager { get; }
        IFolderManager FolderManager { get; }
        Mam.MamServerRunningParams RunningParams { get; }
    }
}
