using System;
using System.IO;

namespace OBTEditor
{
    /// <summary>
    /// Keeps the files attached to each application (message images, setup files) in a folder of
    /// its own under a temporary workspace folder. Folders are named by number; file names are
    /// kept, and a name already in use gets "_1", "_2"... before its extension.
    /// </summary>
    public class FileWorkspace
    {
        string m_Root;
        int m_Count;

        public FileWorkspace()
        {
            m_Root = Path.Combine(Path.GetTempPath(), "OBTEditor", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Root);
            m_Count = 0;
        }

        public string CreateApplicationDirectory()
        {
            string folder;
            do
            {
                m_Count++;
                folder = m_Count.ToString();
            } while (Directory.Exists(Path.Combine(m_Root, folder)));

            Directory.CreateDirectory(Path.Combine(m_Root, folder));
            return folder;
        }

        public void DeleteApplicationDirectory(string folder)
        {
            string path = Path.Combine(m_Root, folder);
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Copies the stream from its current position into the folder and returns the name used.
        /// </summary>
        public string SetApplicationFile(string folder, string name, Stream stream)
        {
            string dir = Path.Combine(m_Root, folder);
            Directory.CreateDirectory(dir);

            string fileName = name;
            for (int i = 1; File.Exists(Path.Combine(dir, fileName)); i++)
            {
                fileName = Path.GetFileNameWithoutExtension(name) + "_" + i + Path.GetExtension(name);
            }

            using (FileStream fs = new FileStream(Path.Combine(dir, fileName), FileMode.CreateNew, FileAccess.Write))
            {
                stream.CopyTo(fs);
            }

            return fileName;
        }

        /// <summary>
        /// The file's content in memory, or null when there is no such file.
        /// </summary>
        public Stream GetApplicationFile(string folder, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            string path = Path.Combine(m_Root, folder, name);
            if (!File.Exists(path))
            {
                return null;
            }

            return new MemoryStream(File.ReadAllBytes(path));
        }

        public void DeleteApplicationFile(string folder, string name)
        {
            string path = Path.Combine(m_Root, folder, name);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
