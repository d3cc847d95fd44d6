/*
 * Resolves paths against the folder of the entry assembly, which is looked up once and then
 * cached.
 */
using System.IO;
using System.Reflection;

namespace Bralavia.Core.Helpers
{
    public static class LocationHelper
    {
        private static string _currentPath;

        public static string CurrentPath
        {
            get
            {
                // When reading the entry assembly's location throws, the process's current
                // directory is cached instead.
                if (string.IsNullOrEmpty(_currentPath))
                {
                    try
                    {
                        _currentPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                    }
                    catch
                    {
                        _currentPath = System.Environment.CurrentDirectory;
                    }
                }

                return _currentPath;
            }
        }

        public static string GetLocation(string location)
        {
            // Relative paths are joined to CurrentPath, so "logs" becomes the logs folder beside
            // the executable; rooted paths come back unchanged.
            if (!Path.IsPathRooted(location))
            {
                location = Path.Combine(CurrentPath, location);
            }
            return location;
        }
    }
}
