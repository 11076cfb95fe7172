using System;
using System.Data;
using System.IO;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.FileStorage
{
    /// <summary>
    /// Files kept in the database (table filestorage), by storage type (e.g. an attachment type or an image
    /// repository) and path. Get one from FileStorageFactory; it holds a database session until disposed.
    /// </summary>
    public sealed class FileStorage : IDisposable
    {
        private readonly DBSession _session;

        internal FileStorage(SecurityCredentials credentials)
        {
            _session = DBSession.OpenNew(credentials);
        }

        /// <summary>The file; FileNotFoundException when there is none.</summary>
        public FileContent Get(string storageType, string path)
        {
            DataTable table = _session.ExecuteQuery("SELECT content FROM filestorage WHERE storagetype = @p0 AND path = @p1", storageType, path);
            if (table.Rows.Count == 0)
            {
                throw new FileNotFoundException("No file " + path + " in the file storage " + storageType + ".", path);
            }
            return new FileContent((byte[])table.Rows[0]["content"]);
        }

        /// <summary>Stores a new file (a file already at the path is an error).</summary>
        public void Create(FileContent content, string storageType, string path)
        {
            _session.ExecuteNonQuery("INSERT INTO filestorage (storagetype, path, content, createddate) VALUES (@p0, @p1, @p2, @p3)",
                                     storageType, path, content.RawBytes, DateTime.Now);
        }

        /// <summary>Removes the file, if there is one.</summary>
        public void Delete(string storageType, string path)
        {
            _session.ExecuteNonQuery("DELETE FROM filestorage WHERE storagetype = @p0 AND path = @p1", storageType, path);
        }

        public void Dispose()
        {
            _session.Close();
        }
    }

    public static class FileStorageFactory
    {
        public static FileStorage GetInstance(SecurityCredentials credentials)
        {
            return new FileStorage(credentials);
        }
    }

    /// <summary>The bytes of a stored file.</summary>
    public class FileContent
    {
        private readonly byte[] _rawBytes;

        public FileContent(byte[] rawBytes)
        {
            _rawBytes = rawBytes;
        }

        public byte[] RawBytes
        {
            get { return _rawBytes; }
        }
    }

    /// <summary>
    /// Paths of files that belong to an entity: "&lt;entityId&gt;/&lt;name&gt;" within a storage type; the file's
    /// URI is "fs://&lt;storage type&gt;/&lt;entityId&gt;/&lt;name&gt;".
    /// </summary>
    public static class FileStoragePath
    {
        private const string UriScheme = "fs://";

        public static string GetFileStoragePath(int entityId, string name)
        {
            return entityId + "/" + name;
        }

        public static void ParseUri(string uri, out string storageType, out int entityId, out string name)
        {
            if (!uri.StartsWith(UriScheme, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Not a file storage URI: " + uri, "uri");
            }
            string[] parts = uri.Substring(UriScheme.Length).Split(new[] { '/' }, 3);
            if (parts.Length != 3 || !Int32.TryParse(parts[1], out entityId))
            {
                throw new ArgumentException("Not a file storage URI: " + uri, "uri");
            }
            storageType = parts[0];
            name = parts[2];
        }
    }
}
