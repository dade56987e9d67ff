/*
 * Pairs a file path with its last write time, read once at construction.
 */
using System;
using System.IO;

namespace PluginCore.Utilities
{
    public class FileDate
    {
        public string Path;
        public DateTime Time;

        public FileDate(string file)
        {
            Path = file;
            Time = File.GetLastWriteTime(file);
        }
    }
}
