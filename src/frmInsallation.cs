/*
 * Drives an installer window that unpacks an installation zip, runs the setup.exe inside it, and
 * keeps registry path settings under SOFTWARE on the local machine in step with that setup.
 * ButInstall_Click runs the whole sequence and advances PBarWork, while timBild cycles preview
 * images until the bar reads 100. Before setup, GetRegTachoPrev saves the current ContainerPath
 * into sSaveContainer and writes default paths. Afterwards, SetRegAfterSetup writes the saved path
 * back, and ReadReg looks for a registered licence monitor executable. All messages go through
 * MakeOutputText, which needs dtMeldung, created in the Load handler.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVENOR
{
    public partial class frmInsallation : Form
    {
        #region Variablen
        /// <summary>
        /// Holds the ContainerPath found before setup so SetRegAfterSetup can restore it; an empty
        /// value means nothing was captured and no restore takes place.
        /// </summary>
        private string sSaveContainer = "";
        /// <summary>
        /// Full path of the licence monitor executable, set by CheckDAKO only when the registry
        /// entry names a file that exists; otherwise empty.
        /// </summary>
        private string sLicMonitor = "";
        /// <summary>
        /// Toggles ButLicMan between two actions: false means the next click pastes a serial
        /// number, true means it launches the monitor.
        /// </summary>
        private bool bMonitor = false;
        /// <summary>
        /// Cleared by FormClosing and checked once after extraction, so the registry and setup
        /// steps are skipped if the form has started closing by then.
        /// </summary>
        private bool bTh_RunInstall = false;
        /// <summary>
        /// Index of the preview image, kept in the range 0 to 2 by timBild_Tick.
        /// </summary>
        private int timBildCounter = 0;
        private frmInfo oFormInfo;
        private Color ColPass = Color.LightGreen;
        private DataTable dtMeldung;

        public frmInsallation()
        {
            InitializeComponent();
        }
        #endregion

        #region Funktionen
        private bool GetRegTachoPrev()
        {
            bool bReturn = false;
            Microsoft.Win32.RegistryKey oRegKey = null;
            Microsoft.Win32.RegistryKey oRegKey1 = null;
            Microsoft.Win32.RegistryKey oRegKeyDAKO = null;
            try
            {
                oRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
                if (oRegKey == null)
                {
                    return (bReturn);
                }
                oRegKey1 = oRegKey.OpenSubKey("DAKO", true);
                if (oRegKey1 == null)
                {
                    return (bReturn);
                }

                oRegKeyDAKO = oRegKey1.OpenSubKey("Tachograph", true);
                if (oRegKeyDAKO == null)
                {
                    return (bReturn);
                }
                SetDefReg(oRegKeyDAKO, "DATENDIR", "C:\\DAKO\\Daten");
                SetDefReg(oRegKeyDAKO, "SETTINGSPATH", "C:\\ProgramData\\DAKO");
                SetDefReg(oRegKeyDAKO, "LogPath", "C:\\DAKO\\Daten\\LogPath");
                SetDefReg(oRegKeyDAKO, "WatchPath", "C:\\DAKO\\Daten\\Container");
                // Reads the existing ContainerPath before the next line overwrites it with a
                // default, so the user's path survives setup; swapping these two lines would save
                // the default instead.
                sSaveContainer = oRegKeyDAKO.GetValue("ContainerPath").ToString();

                SetDefReg(oRegKeyDAKO, "ContainerPath", "C:\\DAKO\\Daten\\Container");
                SetDefReg(oRegKeyDAKO, "DBPath", "C:\\DAKO\\Daten\\Datenbanken");
                SetDefReg(oRegKeyDAKO, "ListPath", "C:\\DAKO\\Daten\\Export");
                SetDefReg(oRegKeyDAKO, "StorePath", "C:\\DAKO\\Daten\\Store");
                SetDefReg(oRegKeyDAKO, "DocumentsPath", "C:\\DAKO\\Daten\\DocumentsPath");

                SetDefReg(oRegKeyDAKO, "ProtocolHeadDB", "C:\\DAKO\\Daten\\Datenbanken\\ProtocolHead.mdb");
                SetDefReg(oRegKeyDAKO, "RecordSheetsArchive", "C:\\DAKO\\Daten\\RecordSheetsArchive");
                SetDefReg(oRegKeyDAKO, "OWIPath", "C:\\DAKO\\Daten\\OWI");
                SetDefReg(oRegKeyDAKO, "RecordSheetsPath", "C:\\DAKO\\Daten\\RecordSheets");
                SetDefReg(oRegKeyDAKO, "ImagePilePath", "C:\\DAKO\\Daten\\Scans");
                SetDefReg(oRegKeyDAKO, "EditPath", "C:\\DAKO\\Daten\\ETC");
                bReturn = true;
            }
            catch (System.Exception e)
            {
                // Clearing the saved path makes SetRegAfterSetup return false without restoring
                // anything.
                sSaveContainer = "";
                MakeOutputText("Fehler in GetRegTachoPrev");
                MakeOutputText(e.Message);
            }
            return (bReturn);
        }
        /// <summary>
        /// Overwrites a registry value only when it already exists and differs from the wanted one.
        /// GetValue returns null for a missing name, so ToString throws and the empty catch
        /// swallows it, which means missing values are never created. DoEvents before and after
        /// keeps the window responsive during the long run of calls.
        /// </summary>
        private void SetDefReg(Microsoft.Win32.RegistryKey myKeyDAKOTacho, string sItemName, string sItemNameValue)
        {
            string strItemNameValue;
            System.Windows.Forms.Application.DoEvents();

            strItemNameValue = "";
            try
            {
                strItemNameValue = myKeyDAKOTacho.GetValue(sItemName).ToString();
                if (strItemNameValue != sItemNameValue)
                {
                    myKeyDAKOTacho.SetValue(sItemName, sItemNameValue);
                }
            }
            catch
            {
            }
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Runs after setup.exe and writes the path captured by GetRegTachoPrev into both
        /// ContainerPath and WatchPath. Like SetDefReg, it changes only values that already exist,
        /// and it returns false if nothing was captured or any of the three keys is missing.
        /// </summary>
        private bool SetRegAfterSetup()
        {
            bool bReturn = false;
            Microsoft.Win32.RegistryKey oRegKey = null;
            Microsoft.Win32.RegistryKey oRegDAKO = null;
            Microsoft.Win32.RegistryKey oRegDAKOTacho = null;
            if (sSaveContainer == "")
            {
                return (false);
            }
            
            oRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
            if (oRegKey == null)
            {
                return (bReturn);
            }
            
                oRegDAKO = oRegKey.OpenSubKey("DAKO", true);
            if (oRegDAKO == null)
            {
                return (bReturn);
            }

            oRegDAKOTacho = oRegDAKO.OpenSubKey("Tachograph", true);
            if (oRegDAKOTacho == null)
            {
                return (bReturn);
            }
            SetDefReg(oRegDAKOTacho, "ContainerPath", sSaveContainer);
            SetDefReg(oRegDAKOTacho, "WatchPath", sSaveContainer);
            bReturn = true;
            return (bReturn);
        }

        /// <summary>
        /// Returns 1 when the DKLicenceMonitor value names an existing file and stores that path in
        /// the ref argument, 0 when the key, the value or the file is missing, and -1 on an
        /// exception. The argument is cleared first, so it is empty for every result except 1.
        /// </summary>
        private int CheckDAKO(ref string sLicMonitor)
        {
            int lRet = 0;
            sLicMonitor = "";
            string sTmp = "";
            Microsoft.Win32.RegistryKey myRegKey = null;
            try
            {
                myRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\DAKO\\DKLicence", true);
                if (myRegKey == null)
                {
                    return (lRet);
                }
                sTmp = myRegKey.GetValue("DKLicenceMonitor", "").ToString();
                if (sTmp.Length<=0)
                {
                    return (lRet);
                }
                if (System.IO.File.Exists(sTmp))
                {
                    sLicMonitor = sTmp;
                }
                else
                {
                    return (lRet);
                }
            }
            catch (System.Exception e)
            {
                sTmp = e.Message;
                sLicMonitor = "";
                lRet = -1;
                return (lRet);
            }
            lRet = 1;
            return (lRet);
        }
        private void ReadReg()
        {
            // Passing the field by ref fills sLicMonitor, which ButLicMan_Click and ButFree_Click
            // later use to launch the monitor.
            if (CheckDAKO(ref sLicMonitor) != 1)
            {
                MakeOutputText("Kein Lizenzmonitor registriert");
            }
        }
        private void MakeOutputText(string sText)
        {
            // Writes each message twice: as a row in the single Meld column of dtMeldung, and as a
            // line in the visible text box. ButClearText clears only the text box, so dtMeldung
            // keeps every row.
            dtMeldung.Rows.Add(sText);
            TBAusgabe.AppendText(sText + Environment.NewLine);
        }
        private bool WaitShell(string sApplication, string sParameters)
        {
            // Returns CZip2tool's result; ButInstall_Click treats false as a failure to start the
            // program.
            return (new CZip2tool().WaitShell(sApplication, sParameters));
        }



        #endregion

        #region EventHandler
        private void ButExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ButExit_Click(sender, new EventArgs());
        }
        private void ButClearText_Click(object sender, EventArgs e)
        {
            TBAusgabe.Text = "";
        }
        private void ButLicMan_Click(object sender, EventArgs e)
        {
            // Every click, in either mode, gives the exit button the pass colour.
            ButExit.BackColor = ColPass;
            if (bMonitor)
            {
                bMonitor = false;

                // Runs the monitor only when CheckDAKO has found it; frmInfo is shown modally
                // first, so the monitor starts after that dialog closes.
                if (sLicMonitor.Length > 0)
                {
                    if (System.IO.File.Exists(sLicMonitor))
                    {
                        oFormInfo = new frmInfo();
                        oFormInfo.StartPosition = FormStartPosition.CenterParent;
                        oFormInfo.ShowDialog();
                        WaitShell(sLicMonitor, "");
                    }
                }
                ButLicMan.Text = "Seriennummer einfügen";
            }
            else
            {
                bMonitor = true;
                string sSN = System.Windows.Forms.Clipboard.GetText();
                // Accepts clipboard text only when it is 19 characters long and splits on '-' into
                // exactly four parts, for example AAAA-BBBB-CCCC-DDDD, which is four groups of
                // four joined by three dashes. Anything else leaves TBSN1 unchanged.
                if (sSN.Length == 19)
                {
                    String[] sSplit = sSN.Split(new Char[] { '-' });
                    if (sSplit.Length == 4)
                    {
                        TBSN1.Text = sSN;
                    }
                }
                TBLicFile.Focus();
                ButLicMan.Text = "Seriennummer";
            }
        }
        private void CBText_CheckedChanged(object sender, EventArgs e)
        {
            if (CBText.Checked)
            {
                ButClearText.Visible = true;
                TBAusgabe.Visible = true;
                PicBild.Visible = false;
            }
            else
            {
                ButClearText.Visible = false;
                TBAusgabe.Visible = false;
                PicBild.Visible = true;
            }
        }
        private void timBild_Tick(object sender, EventArgs e)
        {
            // The timer is disabled while the image is swapped and enabled again at the end.
            timBild.Enabled = false;
            timBildCounter++;
            // Advances the counter and wraps it: 2 becomes 3, and 3 % 3 gives 0, so the images
            // repeat 0, 1, 2, 0.
            timBildCounter = timBildCounter % 3;
            switch (timBildCounter)
            {
                case 0:
                    PicBild.Image = PBBild0.Image;
                    break;
                case 1:
                    PicBild.Image = PBBild1.Image;
                    break;
                case 2:
                    PicBild.Image = PBBild2.Image;
                    break;
                default:
                    break;
            }
            // Once the progress bar is full, the finished image replaces whatever the cycle chose,
            // on every later tick.
            if (PBarWork.Value == 100)
            {
                PicBild.Image = PBBildFinished.Image;
            }
            timBild.Enabled = true;
        }

        private void frmInsallation_Load(object sender, EventArgs e)
        {
            // Clears both rows and columns if the table already exists, so adding Meld below never
            // duplicates the column.
            if (dtMeldung != null)
            {
                dtMeldung.Rows.Clear();
                dtMeldung.Columns.Clear();
            }
            else
            {
                dtMeldung = new System.Data.DataTable();
            }
            dtMeldung.Columns.Add("Meld");
        }

        private void ButFree_Click(object sender, EventArgs e)
        {
            ReadReg();
            // Runs the monitor only if ReadReg found an existing file; otherwise sLicMonitor is
            // empty.
            if (System.IO.File.Exists(sLicMonitor))
            {
                WaitShell(sLicMonitor, "");
            }
        }

        private void frmInsallation_FormClosing(object sender, FormClosingEventArgs e)
        {
            bTh_RunInstall = false;
        }
        private void ButInstall_Click(object sender, EventArgs e)
        {
            bTh_RunInstall = true;
            PBarWork.Value = 0;
            string sSubDir = "";
            // The package is looked for in the current working directory, and the same directory
            // is used as the base of the extraction target.
            string sZipFile = System.IO.Path.Combine(Environment.CurrentDirectory, "QUAVENOR_CD.zip");
            CZip2tool oZip = new CZip2tool();
            // Prepares CZip2tool before extraction; ExtractToDir reports a negative value on
            // failure and returns the folder holding setup.exe through sSubDir.
            oZip.MakeUmgebung();
            PBarWork.Value = 10;
            if (oZip.ExtractToDir(sZipFile, System.IO.Path.Combine(Environment.CurrentDirectory, "QUAVENOR"), ref sSubDir) < 0)
            {
                MakeOutputText("Das Installationspaket " + sZipFile + " konnte nicht entpackt werden");
                return;
            }
            PBarWork.Value = 40;
            if (!bTh_RunInstall)
            {
                return;
            }
            // Must run before setup.exe so the existing ContainerPath is saved; its result is
            // ignored, so the install carries on even if the keys are missing.
            GetRegTachoPrev();
            PBarWork.Value = 50;
            // A failed start is only logged; the sequence still goes on to restore the registry
            // and reach 100.
            if (!WaitShell(System.IO.Path.Combine(sSubDir, "setup.exe"), ""))
            {
                MakeOutputText("setup.exe konnte nicht gestartet werden");
            }
            PBarWork.Value = 80;
            // Restores the pre-setup container path, then ReadReg checks for a licence monitor
            // that setup may have registered.
            SetRegAfterSetup();
            ReadReg();
            // Reaching 100 also makes timBild show the finished image.
            PBarWork.Value = 100;
            MakeOutputText("Die Installation ist abgeschlossen");
        }
        private void ButTest_Click(object sender, EventArgs e)
        {
        }


        #endregion

    }
}
