// Stand-in for the cloud file store SDK (Firebase.Storage): not the service. Any bucket URL maps
// to the local folder named by STANDIN_STORAGE_DIR; a download copies the named file to the
// "file://" path asked for, and faults when the file is not there.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Firebase.Storage
{
    public class FirebaseStorage
    {
        static readonly FirebaseStorage instance = new FirebaseStorage();

        public static FirebaseStorage DefaultInstance { get { return instance; } }

        public StorageReference GetReferenceFromUrl(string fullUrl) { return new StorageReference(""); }
    }

    public class DownloadState
    {
    }

    public class StorageProgress<T> : IProgress<T>
    {
        readonly Action<T> handler;

        public StorageProgress(Action<T> handler) { this.handler = handler; }

        public void Report(T value) { handler(value); }
    }

    public class StorageReference
    {
        readonly string path;

        internal StorageReference(string path) { this.path = path; }

        public StorageReference Child(string pathString) { return new StorageReference(Path.Combine(path, pathString)); }

        public Task GetFileAsync(string destinationFilePath) { return GetFileAsync(destinationFilePath, null, CancellationToken.None); }

        public Task GetFileAsync(string destinationFilePath, IProgress<DownloadState> progressHandler, CancellationToken cancelToken)
        {
            try
            {
                var folder = Environment.GetEnvironmentVariable("STANDIN_STORAGE_DIR");
                var source = Path.Combine(string.IsNullOrEmpty(folder) ? "storage" : folder, path);
                var target = destinationFilePath.StartsWith("file://") ? destinationFilePath.Substring("file://".Length) : destinationFilePath;
                File.Copy(source, target, true);
                return Task.CompletedTask;
            }
            catch (Exception e)
            {
                return Task.FromException(e);
            }
        }
    }
}
