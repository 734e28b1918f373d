/*
 * Unpacks an archive by writing a bundled helper executable and a companion DLL into the working
 * directory and running the executable as a hidden child process. MakeUmgebung must run first,
 * because ExtractToDir and CompressfromDir return -1 unless both written files exist. The
 * finalizer deletes these files again. After extraction, the contents of a QUAVENOR_CD folder are
 * lifted into the target directory.
 */
using System.IO;
using System.Diagnostics;
using System.Windows.Forms; // for Application.DoEvents()

namespace QUAVENOR
{
    class CZip2tool
    {
        /// <summary>
        /// Loaded during construction. If the resource is absent, GetManifestResourceStream returns
        /// null and the constructor throws.
        /// </summary>
        private byte[] Inhalt1 = LeseResource("zipunzip.exe");
        private string Name1 = "zipunzip.exe";

        private byte[] Inhalt2 = {
                                     };
        private string Name2 = "cygz.dll";

        public string sxZip;
        private string sFile1;
        private string sFile2;

        /// <summary>
        /// Captured when the object is created, so later changes to the working directory do not
        /// change where the helper files are written.
        /// </summary>
        private string sAppPath = System.Environment.CurrentDirectory;

        private static byte[] LeseResource(string sName)
        {
            MemoryStream oStream = new MemoryStream();
            typeof(CZip2tool).Assembly.GetManifestResourceStream(sName).CopyTo(oStream);
            return oStream.ToArray();
        }

        public bool WaitShell(string ApplicationString, string Parameters)
        {
            bool Erg = true;
            try
            {
                ProcessStartInfo commandPSI = new ProcessStartInfo(ApplicationString, Parameters);
                commandPSI.WindowStyle = ProcessWindowStyle.Hidden;
                commandPSI.UseShellExecute = false;
                commandPSI.CreateNoWindow = true;

                Process ProcExt = new Process();
                ProcExt.StartInfo = commandPSI;
                ProcExt.Start();
                Application.DoEvents();

                // Polls every 50 ms while pumping Windows Forms messages so the calling UI stays
                // responsive. The tool's exit code is never read, so only a failure to start the
                // process yields false.
                while (!ProcExt.WaitForExit(50)) { Application.DoEvents(); }
            }
            catch
            {
                Erg = false;
            }
            return Erg;
        }

        ~CZip2tool()
        {
            if (File.Exists(sFile1)) File.Delete(sFile1);
            if (File.Exists(sFile2)) File.Delete(sFile2);
        }

        /// <summary>
        /// Overwrites any existing copies and records the executable path in sxZip. It always
        /// returns 0, and file errors propagate as exceptions.
        /// </summary>
        public int MakeUmgebung()
        {
            int Erg = 0;

            sFile1 = Path.Combine(sAppPath, Name1);
            if (File.Exists(sFile1)) File.Delete(sFile1);
            File.WriteAllBytes(sFile1, Inhalt1);
            sxZip = sFile1;

            sFile2 = Path.Combine(sAppPath, Name2);
            if (File.Exists(sFile2)) File.Delete(sFile2);
            File.WriteAllBytes(sFile2, Inhalt2);

            return Erg;
        }

        public int ExtractToDir(string sZipFile, string sZielDir, ref string sSubDir)
        {
            int Erg = -1;

            if (!File.Exists(sFile1)) { return Erg; }
            if (!File.Exists(sFile2)) { return Erg; }

            if (sZipFile.Length <= 0) { return Erg; }
            if (!File.Exists(sZipFile)) { return Erg; }

            if (!Directory.Exists(sZielDir))
            {
                Directory.CreateDirectory(sZielDir);
            }

            // Both paths are wrapped in quotes so that directories or archive names containing
            // spaces reach the tool as single arguments.
            string ShellString = " x -y -o\"" + sZielDir + "\" \"" + sZipFile + "\"";
            bool bErg = WaitShell(sFile1, ShellString);
            if (!bErg) { return Erg; }
            // Reaching this point means only that the tool was started and finished, not that the
            // extraction worked.
            Erg = 1;

            // If the archive unpacked into a QUAVENOR_CD folder, its files and subfolders are
            // moved up one level, replacing entries with the same names in sZielDir, and the
            // emptied folder is then removed.
            string sf = Path.Combine(sZielDir, "QUAVENOR_CD");
            string myFile = "";
            string sZielFile = "";
            string onlyName = "";
            if (Directory.Exists(sf))
            {
                string[] AFile = Directory.GetFiles(sf);
                foreach (string tFile in AFile)
                {
                    myFile = tFile;
                    onlyName = Path.GetFileName(myFile);
                    sZielFile = Path.Combine(sZielDir, onlyName);
                    if (File.Exists(myFile))
                    {
                        if (File.Exists(sZielFile)) File.Delete(sZielFile);
                        File.Move(myFile, sZielFile);
                        if (File.Exists(sZielFile) && File.Exists(myFile)) File.Delete(myFile);
                    }
                }

                string[] ADir = Directory.GetDirectories(sf);
                foreach (string tDir in ADir)
                {
                    myFile = tDir;
                    onlyName = Path.GetFileName(myFile);
                    sZielFile = Path.Combine(sZielDir, onlyName);
                    if (Directory.Exists(sZielFile)) Directory.Delete(sZielFile, true);
                    Directory.Move(myFile, sZielFile);
                    if (Directory.Exists(sZielFile) && Directory.Exists(myFile)) Directory.Delete(myFile, true);
                }

                if (Directory.Exists(sf)) Directory.Delete(sf, true);
            }

            // Set only on this path; every early return leaves the caller's sSubDir unchanged.
            sSubDir = sZielDir;

            return Erg;
        }

        public int CompressfromDir(string sQuellDir, string sZipFile)
        {
            int Erg = -1;
            if (!File.Exists(sFile1)) { return Erg; }
            if (!File.Exists(sFile2)) { return Erg; }
            return Erg;
        }
    }
}
