/*
 * Holds one file's id, name, path, notes and full byte contents in memory. The path constructor
 * gives it a fresh Guid, takes the name from the final path segment, and loads the bytes at once
 * through SetFileData.
 */
using System;
using System.IO;

namespace com.ralletro.sw.elmelin.app.Models
{
    public class UploadFile
    {
        #region Public Properties

        public Guid FileId { get; set; }

        public String FileName { get; set; }

        public String FilePath { get; set; }

        public String Comments { get; set; }

        public String Keywords { get; set; }

        public Byte[] FileData { get; set; }

        #endregion
        #region Constructors
        public UploadFile() { }

        public UploadFile(string path)
        {
            this.FileId = Guid.NewGuid();
            this.FileName = Path.GetFileName(path);
            this.FilePath = path;
            SetFileData(path);
        }

        #endregion

        public void SetFileData(string path)
        {
            // Replaces FileData with a new array sized to the stream length at open time. It then
            // fills that array with one ReadByte call per index.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                stream.Seek(0, SeekOrigin.Begin);
                this.FileData = new byte[stream.Length];
                for (int i = 0; i < stream.Length; i++)
                {
                    this.FileData[i] = Convert.ToByte(stream.ReadByte());
                }
            }

        }
    }
}
