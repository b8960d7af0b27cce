/*
 * Gives a test its own folder under the system temp path, named by a new GUID. File only builds a
 * path inside it, and Dispose deletes the folder with its contents.
 */
using System;
using System.IO;

namespace Plugin.App.Tests
{
    /// <summary>
    /// Временная папка теста, удаляется после него
    /// </summary>
    public sealed class TempDirectory : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public TempDirectory() => Directory.CreateDirectory(_path);

        public string File(string name) => Path.Combine(_path, name);

        public void Dispose() => Directory.Delete(_path, true);
    }
}
