// Stand-in for the CAD program's COM server: serves the library folders that the host registers.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace easypc
{
    [ComImport, Guid("5A3C2E41-7B1D-4F0A-9C6E-2D8B1F4A7E93")]
    public interface Application
    {
        string GetFirstLibraryName(short libType);
        string GetNextLibraryName(short libType);
        string GetLastErrorString();
    }

    public class ApplicationClass : Application
    {
        delegate IntPtr Creator();

        static Creator creator = () => Marshal.GetIUnknownForObject(new ApplicationClass());
        static Dictionary<short, string[]> libraries = new Dictionary<short, string[]>();
        static string[] current;
        static int next;
        static string error = "";

        [DllImport("ole32.dll")]
        static extern void SetCreator(Creator made);

        public static void Register(short libType, params string[] paths)
        {
            libraries[libType] = paths;
            SetCreator(creator);
        }

        public string GetFirstLibraryName(short libType)
        {
            current = libraries.ContainsKey(libType) ? libraries[libType] : new string[0];
            if (current.Length == 0)
                error = "No libraries of type " + libType;
            next = 0;
            return GetNextLibraryName(libType);
        }

        public string GetNextLibraryName(short libType)
        {
            return next < current.Length ? current[next++] : "";
        }

        public string GetLastErrorString()
        {
            return error;
        }
    }
}
