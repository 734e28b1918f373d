/*
 * Writes the bytes held in DLLInhalt to a file named by sDLLName in the current working directory.
 * It then reads that file back and reports its length, or -1 if the file is missing, through both
 * the return value and iStatus. Callers must set sDLLName before calling MakeUmgebungDLL.
 */
using System;
using System.Linq;
using System.IO;

namespace QUAVENOR
{
    public class CMakeDLL
    {
        public string sVersion;
        public string sDLLName;
        public string FullDllPath;

        public int iStatus;

        private byte[] DLLInhalt =
        {
        };

        ~CMakeDLL()
        {
        }

        public int MakeUmgebungDLL()
        {
            int Erg = -1;

            String CurrentDir = Environment.CurrentDirectory;
            FullDllPath = Path.Combine(CurrentDir, sDLLName);
            // The file is deleted first because File.OpenWrite does not truncate, so an older,
            // longer file would keep its trailing bytes.
            if (File.Exists(FullDllPath))
            {
                File.Delete(FullDllPath);
            }

            FileStream _outStream = File.OpenWrite(FullDllPath);
            int lenProcessed = 0;
            int MaxLen = DLLInhalt.Length;

            // Writes in 16384-byte chunks. For 40000 bytes the writes are 16384, 16384 and 7232,
            // and the loop ends once lenProcessed reaches 49152.
            while (_outStream != null && MaxLen > 0)
            {
                _outStream.Write(DLLInhalt, lenProcessed, Math.Min(4096 * 4, MaxLen - lenProcessed));
                lenProcessed += 4096 * 4;
                if (lenProcessed >= MaxLen) break;
            }

            if (_outStream != null)  _outStream.Close();

            if (File.Exists(FullDllPath)) 
            {
                byte[] RAssembly = File.ReadAllBytes(FullDllPath);
                if (RAssembly != null)
                {
                    Erg = RAssembly.Length;
                }
            }

            iStatus = Erg;

            return Erg;
        }
    }
}
