// Stand-in for the 7-Zip console (zipunzip.exe) that CZip2tool embeds and calls as
// x -y -o"DIR" "ZIP": extracts the archive, folders included, into DIR, overwriting.
// Exit code 0 when done, another on an error.
using System;
using System.IO;
using System.IO.Compression;

namespace zipunzip
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2 || args[0] != "x")
            {
                return 2;
            }
            string sZielDir = "";
            foreach (string sArg in args)
            {
                if (sArg.StartsWith("-o")) sZielDir = sArg.Substring(2);
            }
            try
            {
                // Opens only zip archives; 7-Zip also extracts 7z and other formats.
                using (ZipArchive oZip = ZipFile.OpenRead(args[args.Length - 1]))
                {
                    foreach (ZipArchiveEntry oEntry in oZip.Entries)
                    {
                        string sZiel = Path.Combine(sZielDir, oEntry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(sZiel));
                        if (oEntry.Name.Length > 0) oEntry.ExtractToFile(sZiel, true);
                    }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            return 0;
        }
    }
}
