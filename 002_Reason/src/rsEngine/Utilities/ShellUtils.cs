using System;
using System.IO;
using System.Text;

namespace Reason.rsEngine.Utilities
{
    public static partial class ShellUtils
    {
        /// <summary>
        /// A shell link (.lnk). Save writes the Shell Link Binary File Format: the 76-byte header, then the
        /// description, target, working folder and arguments as Unicode string data.
        /// </summary>
        public class Shortcut
        {
            public string TargetPath = "", Arguments = "", Description = "", WorkingDirectory = "";

            public Shortcut(string targetPath, string arguments = "")
            {
                TargetPath = targetPath;
                Arguments = arguments;
            }

            public void Save(string linkPath)
            {
                using (BinaryWriter w = new BinaryWriter(File.Create(linkPath), Encoding.Unicode))
                {
                    // HasName | HasRelativePath | HasWorkingDir | HasArguments | IsUnicode
                    w.Write(0x4C);
                    w.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                    w.Write(0x04 | 0x08 | 0x10 | 0x20 | 0x80);
                    w.Write(0x20);
                    w.Write(new byte[32]);
                    w.Write(1);
                    w.Write(new byte[12]);
                    foreach (string text in new[] { Description, TargetPath, WorkingDirectory, Arguments })
                    {
                        w.Write((ushort)text.Length);
                        w.Write(Encoding.Unicode.GetBytes(text));
                    }
                    w.Write(0);
                }
            }
        }

        /// <summary>
        /// Takes the file a command line or shortcut target names; true when that file exists. failureReasons
        /// says why not otherwise ("" when found).
        /// </summary>
        public static bool ParseTarget(string target, out string failureReasons)
        {
            string file, arguments;
            FileSystemUtils.resolveFilePathArguments(target, out file, out arguments);
            file = (string)FileSystemUtils.resolveFilePath(file);
            failureReasons = file.Length == 0 ? "NoTarget" : File.Exists(file) ? "" : "NotFound";
            return failureReasons.Length == 0;
        }
    }
}
