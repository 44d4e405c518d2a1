using System.IO;

namespace com.ralletro.sw.elmelin.data
{
    internal class FileHelper
    {
        /// <summary>
        /// Read the contents of a file.
        /// </summary>
        /// <param name="filePath">The path of the file to be read.</param>
        /// <returns>File text as string.</returns>
        public static string ReadFileToEnd(string filePath)
        {
            string data = string.Empty;

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (StreamReader reader = new StreamReader(fs))
            {
                try
                {
                    data = reader.ReadToEnd();
                }
                finally
                {
                    // Closing the stream here is safe with the using blocks; disposing twice is
                    // allowed.
                    fs.Close();
                }
            }

            return data;
        }

        /// <summary>
        /// Save any string data to a file.
        /// </summary>
        /// <param name="filePath">The path of the file being saved.</param>
        /// <param name="data">The data to be saved.</param>
        public static void SaveAsFile(string filePath, string data)
        {
            // FileMode.Create truncates an existing file.
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                StreamWriter writer = new StreamWriter(fs);
                try
                {
                    writer.Write(data);
                    // The writer is never disposed, so the flush is what gets the data onto disk.
                    writer.Flush();
                }
                finally
                {
                    fs.Close();
                }
            }
        }
    }
}
