// Stand-in for XNA Framework 3.1 (Microsoft.Xna.Framework.Storage): the storage device is one real folder,
// Storage/ in the working directory. Not Microsoft's code: written from the game's calls. All its work is
// synchronous: a container's folder is made when it is opened, and Dispose closes it at once.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        readonly string folder;

        internal StorageDevice(string folder)
        {
            this.folder = folder;
            IsConnected = true;
        }

        public bool IsConnected { get; internal set; }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(System.IO.Path.Combine(folder, titleName));
        }
    }

    public class StorageContainer : IDisposable
    {
        internal StorageContainer(string path)
        {
            Path = path;
            Directory.CreateDirectory(path);
        }

        public string Path { get; }
        public bool IsDisposed { get; private set; }
        public void Dispose() { IsDisposed = true; }

        // The folder the game runs from.
        public static string TitleLocation { get { return AppContext.BaseDirectory; } }
    }
}
