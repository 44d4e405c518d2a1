using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace com.ralletro.sw.elmelin.app.Code
{
    /// <summary>
    /// The handheld id sent to the sync server: a stable id of this device, made from the machine's
    /// own unique id so that it stays the same from run to run.
    /// </summary>
    public class UNQDeviceID
    {
        private const string MACHINE_ID_FILE = "/etc/machine-id";

        public string getStringDeviceID()
        {
            string machineId = File.Exists(MACHINE_ID_FILE) ? File.ReadAllText(MACHINE_ID_FILE).Trim() : Environment.MachineName;
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(QuateVoForm.APP_NAME + machineId));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
