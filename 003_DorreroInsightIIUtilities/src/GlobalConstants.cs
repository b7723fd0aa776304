using System;
using System.IO;

namespace Dorrero.InsightII.Utilities
{
    /// <summary>
    /// Application-wide constants and settings.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Returns the folder My Documents/Accent/name, creating it when it is missing.
        /// </summary>
        public static string GetFileCreationDirectory(string name)
        {
            string directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "Accent" + Path.DirectorySeparatorChar + name;
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            return directory;
        }
    }
}
