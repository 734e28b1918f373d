/*
 * Tests the installation window end to end: each test gets its own temp folder as the current
 * directory, an emptied SOFTWARE\DAKO registry tree and a shown form. Each test then clicks
 * controls and checks the output text, the registry, the extracted files and the progress bar.
 * Private controls are read by field name through reflection. Parallel runs are off because the
 * tests share the current directory, the machine registry and the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using QUAVENOR;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUAVENOR.Tests
{
    public class frmInsallationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a new random folder.
        /// </summary>
        private readonly string sDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Field initializers run before the constructor body, so the form exists before the
        /// registry reset, but its Load handler only runs at Show, after it.
        /// </summary>
        private readonly frmInsallation oForm = new frmInsallation();

        public frmInsallationTests()
        {
            Directory.CreateDirectory(sDir);
            Environment.CurrentDirectory = sDir;
            // With false, a missing DAKO key is not an error, so a clean machine works too.
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\DAKO", false);
            oForm.Show();
        }

        public void Dispose()
        {
            oForm.Dispose();
        }

        /// <summary>
        /// A misspelled name makes GetField return null and GetValue throw; a wrong T fails the
        /// cast.
        /// </summary>
        private T Get<T>(string sName)
        {
            return (T)typeof(frmInsallation).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);
        }

        private static RegistryKey Tacho => Registry.LocalMachine.CreateSubKey("SOFTWARE\\DAKO\\Tachograph");

        /// <summary>
        /// Builds QUAVENOR_CD.zip with two entries under a top folder QUAVENOR_CD, each holding its
        /// own entry name as text, so the install test can check both content and where that top
        /// folder ended up.
        /// </summary>
        private void MachePaket()
        {
            using (ZipArchive oZip = ZipFile.Open(Path.Combine(sDir, "QUAVENOR_CD.zip"), ZipArchiveMode.Create))
            {
                foreach (string sName in new[] { "QUAVENOR_CD/liesmich.txt", "QUAVENOR_CD/Daten/daten.txt" })
                {
                    using (StreamWriter oWriter = new StreamWriter(oZip.CreateEntry(sName).Open())) oWriter.Write(sName);
                }
            }
        }

        private string Ausgabe => Get<TextBox>("TBAusgabe").Text;

        [Fact]
        public void Fenster_oeffnet_mit_seinen_Steuerelementen()
        {
            // Find with true also searches nested controls; Assert.Single fails on none or on
            // duplicates.
            foreach (string sName in new[] { "ButExit", "CBText", "TBAusgabe", "ButClearText", "PicBild", "PBBild0", "PBBild1",
                "PBBild2", "PBBildFinished", "PBarWork", "ButLicMan", "TBSN1", "TBLicFile", "ButFree" })
            {
                Assert.Single(oForm.Controls.Find(sName, true));
            }
            Assert.True(oForm.Visible);
        }

        [Fact]
        public void Menue_Beenden_schliesst_das_Fenster()
        {
            Get<ToolStripMenuItem>("beendenToolStripMenuItem").PerformClick();
            Assert.True(oForm.IsDisposed);
        }

        [Fact]
        public void Meldungen_anzeigen_tauscht_Bild_und_Text()
        {
            Get<CheckBox>("CBText").Checked = true;
            Assert.True(Get<TextBox>("TBAusgabe").Visible && Get<Button>("ButClearText").Visible);
            Assert.False(Get<PictureBox>("PicBild").Visible);
            Get<CheckBox>("CBText").Checked = false;
            Assert.False(Get<TextBox>("TBAusgabe").Visible || Get<Button>("ButClearText").Visible);
            Assert.True(Get<PictureBox>("PicBild").Visible);
        }

        [Fact]
        public void Text_loeschen_leert_die_Ausgabe()
        {
            Get<CheckBox>("CBText").Checked = true;
            Get<TextBox>("TBAusgabe").Text = "Meldung";
            Get<Button>("ButClearText").PerformClick();
            Assert.Equal("", Ausgabe);
        }

        [Fact]
        public void Timer_zeigt_die_Bilder_reihum_und_am_Ende_das_fertige()
        {
            PictureBox oPic = Get<PictureBox>("PicBild");
            // Starts with the current image, null before the first tick, and records only
            // reference changes, so each frame switch adds one entry.
            List<Image> aGesehen = new List<Image> { oPic.Image };
            Stopwatch oUhr = Stopwatch.StartNew();
            // Pumping messages lets the 500 ms timer fire; five entries need four switches, about
            // two seconds.
            while (aGesehen.Count < 5 && oUhr.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                if (oPic.Image != aGesehen[aGesehen.Count - 1]) aGesehen.Add(oPic.Image);
            }
            // The first tick shows frame 1, then 2, 0, 1, so the cycle wraps after frame 2.
            Assert.Equal(new[] { null, Get<PictureBox>("PBBild1").Image, Get<PictureBox>("PBBild2").Image,
                Get<PictureBox>("PBBild0").Image, Get<PictureBox>("PBBild1").Image }, aGesehen);
            // At 100 percent a tick must show the finished frame; the wait shares the stopwatch,
            // so seven seconds in total.
            Get<ProgressBar>("PBarWork").Value = 100;
            while (oPic.Image != Get<PictureBox>("PBBildFinished").Image && oUhr.ElapsedMilliseconds < 7000) Application.DoEvents();
            Assert.Same(Get<PictureBox>("PBBildFinished").Image, oPic.Image);
        }

        [Fact]
        public void MakeUmgebungDLL_schreibt_die_DLL_in_den_aktuellen_Ordner()
        {
            // The old three-byte file must be replaced: the result equals the new file length, is
            // 0, and iStatus carries the same value.
            File.WriteAllText(Path.Combine(sDir, "Umgebung.dll"), "alt");
            CMakeDLL oDLL = new CMakeDLL { sDLLName = "Umgebung.dll" };
            int iErg = oDLL.MakeUmgebungDLL();
            Assert.Equal(new FileInfo(Path.Combine(sDir, "Umgebung.dll")).Length, iErg);
            Assert.Equal(0, iErg);
            Assert.Equal(iErg, oDLL.iStatus);
        }

        [Fact]
        public void Installieren_entpackt_das_Paket_und_behaelt_den_Containerpfad()
        {
            MachePaket();
            // The customer ContainerPath must survive, WatchPath must take its value, and DBPath
            // must be reset to the fixed database folder.
            Tacho.SetValue("ContainerPath", "/kunde/Container");
            Tacho.SetValue("WatchPath", "/kunde/Watch");
            Tacho.SetValue("DBPath", "/kunde/DB");
            Get<Button>("ButInstall").PerformClick();
            Assert.Equal("QUAVENOR_CD/liesmich.txt", File.ReadAllText(Path.Combine(sDir, "QUAVENOR", "liesmich.txt")));
            Assert.True(File.Exists(Path.Combine(sDir, "QUAVENOR", "Daten", "daten.txt")));
            // The extracted files sit directly in QUAVENOR, without the QUAVENOR_CD level.
            Assert.False(Directory.Exists(Path.Combine(sDir, "QUAVENOR", "QUAVENOR_CD")));
            Assert.Equal("/kunde/Container", Tacho.GetValue("ContainerPath"));
            Assert.Equal("/kunde/Container", Tacho.GetValue("WatchPath"));
            Assert.Equal("C:\\DAKO\\Daten\\Datenbanken", Tacho.GetValue("DBPath"));
            Assert.Equal(100, Get<ProgressBar>("PBarWork").Value);
        }

        [Fact]
        public void Installieren_ohne_Paket_meldet_es_und_laesst_die_Registry_stehen()
        {
            // With no package, install must stop before touching the registry, so DBPath stays.
            Tacho.SetValue("DBPath", "/kunde/DB");
            Get<Button>("ButInstall").PerformClick();
            Assert.Contains("QUAVENOR_CD.zip", Ausgabe);
            Assert.Equal("/kunde/DB", Tacho.GetValue("DBPath"));
        }

        [Fact]
        public void Installieren_ohne_ContainerPath_meldet_den_Fehler_und_stellt_nichts_zurueck()
        {
            MachePaket();
            // Without ContainerPath, the error is reported and WatchPath ends at the default
            // container path, not the earlier /kunde/Watch.
            Tacho.SetValue("WatchPath", "/kunde/Watch");
            Get<Button>("ButInstall").PerformClick();
            Assert.Contains("Fehler in GetRegTachoPrev", Ausgabe);
            Assert.Equal("C:\\DAKO\\Daten\\Container", Tacho.GetValue("WatchPath"));
        }

        [Fact]
        public void Freischalten_startet_den_registrierten_Lizenzmonitor()
        {
            Get<Button>("ButFree").PerformClick();
            Assert.Contains("Kein Lizenzmonitor", Ausgabe);
            string sMonitor = Path.Combine(sDir, "monitor.sh");
            // The registered monitor is a script that only creates a marker file, whose existence
            // shows the registered path was launched.
            File.WriteAllText(sMonitor, "#!/bin/sh\ntouch " + Path.Combine(sDir, "gestartet") + "\n");
            Process.Start("chmod", "+x " + sMonitor).WaitForExit();
            Registry.LocalMachine.CreateSubKey("SOFTWARE\\DAKO\\DKLicence").SetValue("DKLicenceMonitor", sMonitor);
            Get<Button>("ButFree").PerformClick();
            Assert.True(File.Exists(Path.Combine(sDir, "gestartet")));
        }

        /// <summary>
        /// Four dash-joined groups of four are copied into TBSN1; a short last group or a space
        /// instead of a dash leaves the old text, and the button text ends as Seriennummer either
        /// way.
        /// </summary>
        [Theory]
        [InlineData("ABCD-EFGH-IJKL-MNOP", "ABCD-EFGH-IJKL-MNOP")]
        [InlineData("ABCD-EFGH-IJKL-MNO", "alt")]
        [InlineData("ABCD EFGH-IJKL-MNOP", "alt")]
        public void Seriennummer_einfuegen_nimmt_nur_eine_Seriennummer_aus_der_Zwischenablage(string sClip, string sErwartet)
        {
            Get<TextBox>("TBSN1").Text = "alt";
            Clipboard.SetText(sClip);
            Get<Button>("ButLicMan").PerformClick();
            Assert.Equal(sErwartet, Get<TextBox>("TBSN1").Text);
            Assert.Equal("Seriennummer", Get<Button>("ButLicMan").Text);
        }
    }
}
