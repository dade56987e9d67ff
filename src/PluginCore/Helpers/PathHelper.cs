using System;

namespace PluginCore.Helpers
{
    public static class PathHelper
    {
        /// <summary>
        /// The folder of the executable.
        /// </summary>
        public static string AppDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
