// Stand-in for the DAKO Tachograph setup that the package QUAVENOR_CD carries: it writes what a
// fresh DAKO install writes and the installer reads, the container paths and the licence monitor.
using System;
using System.IO;
using Microsoft.Win32;

namespace setup
{
    class Program
    {
        static void Main()
        {
            RegistryKey oRegTacho = Registry.LocalMachine.CreateSubKey("SOFTWARE\\DAKO\\Tachograph");
            oRegTacho.SetValue("ContainerPath", "C:\\DAKO\\Daten\\Container");
            oRegTacho.SetValue("WatchPath", "C:\\DAKO\\Daten\\Container");
            oRegTacho.Close();
            RegistryKey oRegLic = Registry.LocalMachine.CreateSubKey("SOFTWARE\\DAKO\\DKLicence");
            oRegLic.SetValue("DKLicenceMonitor", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DKLicenceMonitor.exe"));
            oRegLic.Close();
        }
    }
}
