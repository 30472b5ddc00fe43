/*
 * Saves the logged-in user's workspaces by serializing the shared holder, a list of workspaces
 * each with a customer string and issue Guids, into that user's login record. Both static fields
 * must be set before SaveWorkspaces runs.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using DevExpress.Xpo;

namespace P3
{
    public static class StorageHolder
    {
        public static WorkspaceStorageHolder InternalStorageHolder;
        public static int LoggedInUserAccount;

        public static void SaveWorkspaces()
        {
            // The login row is fetched by key on every save, so a changed LoggedInUserAccount
            // takes effect on the next call.
            K3Daten.tbl_login login = XpoDefault.Session.GetObjectByKey<K3Daten.tbl_login>(LoggedInUserAccount);
            var binaryFormatter = new BinaryFormatter();
            var memoryStream = new MemoryStream();
            // BinaryFormatter writes the whole object graph, so both holder classes carry
            // Serializable.
            binaryFormatter.Serialize(memoryStream, InternalStorageHolder);
            Byte[] buffer = memoryStream.GetBuffer();
            login.WorkSpacesP3 = buffer;
            login.Save();
        }
    }

    [Serializable]
    public class WorkspaceStorageHolder : IDisposable
    {
        public BindingList<WorkspaceStorage> _storage;
        /// <summary>
        /// The getter creates an empty list on first read, so callers never get null.
        /// </summary>
        public BindingList<WorkspaceStorage> Storage
        {
            get
            {
                if (_storage == null)
                    _storage = new BindingList<WorkspaceStorage>();
                return _storage;
            }
            set
            {
                _storage = value;
            }
        }

        public void Dispose()
        {

        }
    }

    [Serializable]
    public class WorkspaceStorage : IDisposable
    {
        private string _OpenCustomers;
        private BindingList<Guid> _OpenIssues;

        public string OpenCustomers { get => _OpenCustomers; set => _OpenCustomers = value; }
       
        /// <summary>
        /// Like Storage, this creates an empty list on first read instead of returning null.
        /// </summary>
        public BindingList<Guid> OpenIssues
        {
            get
            {
                if (_OpenIssues == null)
                    _OpenIssues = new BindingList<Guid>();
                return _OpenIssues;
            }
            set => _OpenIssues = value;
        }

        public void Dispose()
        {
        }
    }
}
