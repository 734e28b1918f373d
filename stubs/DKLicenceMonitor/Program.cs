// Stand-in for the DAKO licence monitor, which activates the licence. As a stand-in for a
// licence service it always refuses.
using System;

namespace DKLicenceMonitor
{
    class Program
    {
        static int Main()
        {
            Console.WriteLine("Die Seriennummer konnte nicht freigeschaltet werden.");
            return 1;
        }
    }
}
