using System;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace OBT_GUI
{
    public class NMxTarget
    {
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        static extern int WNetCancelConnection2(string lpName, int dwFlags, bool fForce);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(ref NETRESOURCE lpNetResource, string lpPassword, string lpUsername, int dwFlags);

        // Class to represent/access NETRESOURCE properties
        [StructLayout(LayoutKind.Sequential)]
        internal struct NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpLocalName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpRemoteName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpComment;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpProvider;
        }

        /// <summary>
        /// Returns true only when the directory exists within timeout milliseconds. On builds from
        /// 26100, the share connection is first dropped and re-created with fixed credentials; any
        /// failure there returns false before the directory is probed.
        /// </summary>
        public static bool VerifyFileExists(string path, int timeout)
        {
            //We need to check the OS build as this issue only affects 11.
            string buildString = "";
            int buildNum = 0;
            //Uses System.Management package on a 'Win32_OperatingSystem' object. 
            //This package should be available on all supported versions of windows.
            ManagementClass os = new ManagementClass("Win32_OperatingSystem");
            ManagementObjectCollection instcol = os.GetInstances();
            foreach (ManagementObject mo in instcol)
            {
                // If several instances are returned, the last one's build number wins.
                buildString = mo["BuildNumber"].ToString();
                mo.Dispose();
            }
            instcol.Dispose();
            os.Dispose();

            //Convert it to a number
            int.TryParse(buildString, out buildNum);
            if (buildNum >= 26100) //invalid on win 11 24H2
            {
                //We need to call this command first to ensure we are using the correct credentials.
                //Our call back doesn't want to reconnect if it is already connected.

                //Set up the NETRESOURCE struct
                NETRESOURCE nmx = new NETRESOURCE();
                nmx.dwScope = 0;  //Unused
                nmx.dwType = 1;   //RESOURCETYPE_DISK
                nmx.dwDisplayType = 0; //Unused
                nmx.dwUsage = 0;  //Unused
                nmx.lpLocalName = "";  //Empty
                nmx.lpRemoteName = path;
                nmx.lpProvider = "";  //Empty

                //Setup the credentials
                string domain = "<share-user>";
                string username = "<share-password>";

                int rval = 0;
                try
                {
                    // The existing connection is cancelled with force so the new one is made with
                    // these credentials, not a stale session. The cancel result is overwritten, so
                    // failing to cancel a connection that doesn't exist is ignored.
                    rval = WNetCancelConnection2(path, 0, true);
                    //Let's open a new connection using the nmx file object and provided creds.
                    rval = WNetAddConnection2(ref nmx, username, domain, 0);
                }
                catch (Exception)
                {
                    rval = -1;
                }
                if (rval != 0)
                {
                    return false;
                }
            }

            //If it was still connected or we connected now, attempt to access the path 
            //with a timeout. If the timeout expires path is not available.
            Task<bool> task = new Task<bool>(() => new DirectoryInfo(path).Exists);
            task.Start();
            return task.Wait(timeout) && task.Result;
        }

        public static string HostName
        {
            get => OBT_GUI.Properties.Settings.Default.Target;
        }

        public static string HostPath(string host)
        {
            return @"\\" + host + @"\internal";
        }

        public static string ConnectionSuccess(string hostname)
        {
            return Translator.ResourceMngr.GetString("NmxConnectSuccess") + " " + hostname;
        }

        public static string ConnectionError(string hostname)
        {
            string msg = "";
            msg += Translator.ResourceMngr.GetString("NmxFailedToAccess") + " " + hostname + "\n\n";

            msg += Translator.ResourceMngr.GetString("NmxFailedEnsureReachable");
            return msg;
        }
    }
}
