// Stands in for RAR's console UnRar.exe (Windows only), which the self-update
// (002 _T_CheckVersion.CopyFilesAndCheck) runs as "UnRar.exe x -o+ <archive> <folder>":
// extracts every file of the archive (RAR, ZIP, 7z, tar: what SharpCompress reads) into the
// folder with their paths, overwriting files there with -o+ (without it an existing file stops it).
using System;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Common;

namespace UnRar
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var names = args.Skip(1).Where(a => !a.StartsWith("-")).ToList();
            if (args.Length == 0 || args[0] != "x" || names.Count == 0)
            {
                Console.Error.WriteLine("usage: UnRar x [-o+] <archive> [<folder>]");
                return 7;
            }
            string folder = names.Count > 1 ? names[1] : Environment.CurrentDirectory;
            try
            {
                System.IO.Directory.CreateDirectory(folder);
                using (var archive = ArchiveFactory.Open(names[0]))
                    foreach (var entry in archive.Entries.Where(e => !e.IsDirectory))
                    {
                        entry.WriteToDirectory(folder, new ExtractionOptions { ExtractFullPath = true, Overwrite = args.Contains("-o+") });
                        Console.WriteLine("Extracting " + entry.Key);
                    }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 3;
            }
        }
    }
}
