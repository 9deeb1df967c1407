/*
 * Lists the library names reported by the COM server created from a fixed CLSID for a given
 * library type, joined into one slash-separated string, and reads that server's last error text.
 * Each method creates its own instance and releases it before returning.
 */
using System;
using easypc;

namespace epcLibList
{
    public class LibraryList
    {
        public static Application EasyPcInstance { get; private set; }

        public static string getlib(short libType)
        {
            Type type = Type.GetTypeFromCLSID(new Guid("30199B01-CA12-41D2-9116-21FB6B728495"));
            EasyPcInstance = Activator.CreateInstance(type) as Application;
            string path = "";
            string names = null;
            try
            {
                path = EasyPcInstance.GetFirstLibraryName(libType);
                // Enumeration ends when the server returns an empty string, and GetNextLibraryName
                // is called on the same instance that began it with GetFirstLibraryName.
                while (path != "")
                {
                    // Searching back from Length-2 skips a trailing backslash, so "C:\Libs\Parts\"
                    // yields "Parts\". Each name is prefixed with a slash.
                    names = names + "/" + path.Substring((path.LastIndexOf(@"\", path.Length - 2) + 1));
                    path = EasyPcInstance.GetNextLibraryName(libType);
                }
            }
            finally
            {
                // The release is in the finally block so the COM object is freed even if
                // enumeration throws.
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(EasyPcInstance);
            }
            // A null value means no names came back. Otherwise the first slash is dropped, so
            // "/A/B" becomes "A/B".
            if (names == null)
                return "";
            return names.Substring(1);
        }

        public static string geterror()
        {
            Type type = Type.GetTypeFromCLSID(new Guid("30199B01-CA12-41D2-9116-21FB6B728495"));
            EasyPcInstance = Activator.CreateInstance(type) as Application;
            string error = EasyPcInstance.GetLastErrorString();
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(EasyPcInstance);
            return error;
        }

    }
}
