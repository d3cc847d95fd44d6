/*
 * Returns the product version string stored in the version resource of the given file.
 */
using System.Diagnostics;

namespace Bralavia.Core.Helpers
{
    public static class FileVersionInfoHelper
    {
        public static string GetProductVersion(string fileName)
        {
            var fileVersion = FileVersionInfo.GetVersionInfo(fileName);
            return fileVersion.ProductVersion;
        }
    }
}
