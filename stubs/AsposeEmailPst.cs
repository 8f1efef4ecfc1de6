// Stand-in for Aspose.Email's PST storage (a paid library that no registry serves here).
// No served package writes PST files: this keeps the folder tree in memory and writes no file.
using System;
using System.Collections.Generic;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    public enum StandardIpmFolder
    {
        Inbox,
        Outbox,
        SentItems,
        Appointments,
        Contacts,
        Notes,
        Journal
    }

    public class PersonalStorage : IDisposable
    {
        private PersonalStorage()
        {
            RootFolder = new FolderInfo("", "IPF.Note");
        }

        public FolderInfo RootFolder { get; private set; }

        public FolderInfo Store
        {
            get
            {
                return RootFolder;
            }
        }

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            // The path and version are ignored and no file is made, unlike Aspose.Email, which
            // creates the PST file at that path.
            return new PersonalStorage();
        }

        public static PersonalStorage FromFile(string path, bool writable)
        {
            // Returns an empty store without reading the path, unlike Aspose.Email, which opens
            // the existing PST file.
            return new PersonalStorage();
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folder)
        {
            return RootFolder.AddSubFolder(name, "IPF.Note");
        }

        public void Dispose()
        {
        }
    }

    public class FolderInfo
    {
        private readonly List<FolderInfo> folders = new List<FolderInfo>();
        private readonly List<MapiMessage> messages = new List<MapiMessage>();

        internal FolderInfo(string name, string folderType)
        {
            DisplayName = name;
            FolderType = folderType;
        }

        public string DisplayName { get; private set; }
        public string FolderType { get; private set; }

        public void ChangeDisplayName(string name)
        {
            DisplayName = name;
        }

        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            return folders;
        }

        public FolderInfo AddSubFolder(string name, string folderType)
        {
            FolderInfo folder = new FolderInfo(name, folderType);
            folders.Add(folder);
            return folder;
        }

        public void AddMessage(MapiMessage message)
        {
            messages.Add(message);
        }
    }
}
