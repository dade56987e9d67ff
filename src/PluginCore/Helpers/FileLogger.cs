/*
 * Appends a message to a file as UTF-16 little-endian text, creating the file when missing and
 * reopening it on each call.
 */
using System;
using System.Text;
using System.IO;

namespace PluginCore.Helpers
{
    class FileLogger
    {
        public static void Append(String filename, String logmsg)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Append))
            {
                // GetBytes adds no byte order mark.
                Byte[] bytes = Encoding.Unicode.GetBytes(logmsg);
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();
            }
        }

    }
}
