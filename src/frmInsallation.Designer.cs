namespace QUAVENOR
{
    partial class frmInsallation
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ButExit = new System.Windows.Forms.Button();
            this.CBText = new System.Windows.Forms.CheckBox();
            this.TBAusgabe = new System.Windows.Forms.TextBox();
            this.ButClearText = new System.Windows.Forms.Button();
            this.PicBild = new System.Windows.Forms.PictureBox();
            this.PBBild0 = new System.Windows.Forms.PictureBox();
            this.PBBild1 = new System.Windows.Forms.PictureBox();
            this.PBBild2 = new System.Windows.Forms.PictureBox();
            this.PBBildFinished = new System.Windows.Forms.PictureBox();
            this.PBarWork = new System.Windows.Forms.ProgressBar();
            this.timBild = new System.Windows.Forms.Timer(this.components);
            this.ButLicMan = new System.Windows.Forms.Button();
            this.TBSN1 = new System.Windows.Forms.TextBox();
            this.TBLicFile = new System.Windows.Forms.TextBox();
            this.ButFree = new System.Windows.Forms.Button();
            this.ButInstall = new System.Windows.Forms.Button();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.dateiToolStripMenuItem });
            this.menuStrip1.Name = "menuStrip1";
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.beendenToolStripMenuItem });
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Text = "Datei";
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Text = "Beenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // PicBild, TBAusgabe in its place, and the hidden frames of the animation (blank placeholders)
            // 
            this.PicBild.Location = new System.Drawing.Point(12, 35);
            this.PicBild.Name = "PicBild";
            this.PicBild.Size = new System.Drawing.Size(460, 260);
            this.TBAusgabe.Location = new System.Drawing.Point(12, 35);
            this.TBAusgabe.Multiline = true;
            this.TBAusgabe.Name = "TBAusgabe";
            this.TBAusgabe.ReadOnly = true;
            this.TBAusgabe.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TBAusgabe.Size = new System.Drawing.Size(460, 260);
            this.TBAusgabe.Visible = false;
            this.PBBild0.Image = new System.Drawing.Bitmap(460, 260);
            this.PBBild0.Name = "PBBild0";
            this.PBBild0.Visible = false;
            this.PBBild1.Image = new System.Drawing.Bitmap(460, 260);
            this.PBBild1.Name = "PBBild1";
            this.PBBild1.Visible = false;
            this.PBBild2.Image = new System.Drawing.Bitmap(460, 260);
            this.PBBild2.Name = "PBBild2";
            this.PBBild2.Visible = false;
            this.PBBildFinished.Image = new System.Drawing.Bitmap(460, 260);
            this.PBBildFinished.Name = "PBBildFinished";
            this.PBBildFinished.Visible = false;
            // 
            // timBild
            // 
            this.timBild.Enabled = true;
            this.timBild.Interval = 500;
            this.timBild.Tick += new System.EventHandler(this.timBild_Tick);
            // 
            // ButLicMan, TBSN1, TBLicFile, ButFree, ButInstall
            // 
            this.ButLicMan.Location = new System.Drawing.Point(490, 35);
            this.ButLicMan.Name = "ButLicMan";
            this.ButLicMan.Size = new System.Drawing.Size(150, 25);
            this.ButLicMan.Text = "Seriennummer einfügen";
            this.ButLicMan.Click += new System.EventHandler(this.ButLicMan_Click);
            this.TBSN1.Location = new System.Drawing.Point(490, 66);
            this.TBSN1.Name = "TBSN1";
            this.TBSN1.Size = new System.Drawing.Size(150, 20);
            this.TBLicFile.Location = new System.Drawing.Point(490, 92);
            this.TBLicFile.Name = "TBLicFile";
            this.TBLicFile.Size = new System.Drawing.Size(150, 20);
            this.ButFree.Location = new System.Drawing.Point(490, 118);
            this.ButFree.Name = "ButFree";
            this.ButFree.Size = new System.Drawing.Size(150, 25);
            this.ButFree.Text = "Freischalten";
            this.ButFree.Click += new System.EventHandler(this.ButFree_Click);
            this.ButInstall.Location = new System.Drawing.Point(490, 149);
            this.ButInstall.Name = "ButInstall";
            this.ButInstall.Size = new System.Drawing.Size(150, 25);
            this.ButInstall.Text = "Installieren";
            this.ButInstall.Click += new System.EventHandler(this.ButInstall_Click);
            // 
            // CBText, ButClearText, PBarWork, ButExit
            // 
            this.CBText.Location = new System.Drawing.Point(12, 305);
            this.CBText.Name = "CBText";
            this.CBText.Size = new System.Drawing.Size(150, 20);
            this.CBText.Text = "Meldungen anzeigen";
            this.CBText.CheckedChanged += new System.EventHandler(this.CBText_CheckedChanged);
            this.ButClearText.Location = new System.Drawing.Point(372, 302);
            this.ButClearText.Name = "ButClearText";
            this.ButClearText.Size = new System.Drawing.Size(100, 25);
            this.ButClearText.Text = "Text löschen";
            this.ButClearText.Visible = false;
            this.ButClearText.Click += new System.EventHandler(this.ButClearText_Click);
            this.PBarWork.Location = new System.Drawing.Point(12, 335);
            this.PBarWork.Name = "PBarWork";
            this.PBarWork.Size = new System.Drawing.Size(460, 23);
            this.ButExit.Location = new System.Drawing.Point(490, 333);
            this.ButExit.Name = "ButExit";
            this.ButExit.Size = new System.Drawing.Size(150, 25);
            this.ButExit.Text = "Beenden";
            this.ButExit.Click += new System.EventHandler(this.ButExit_Click);
            // 
            // frmInsallation
            // 
            this.ClientSize = new System.Drawing.Size(655, 370);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.menuStrip1, this.PicBild, this.TBAusgabe, this.PBBild0, this.PBBild1, this.PBBild2, this.PBBildFinished,
                this.ButLicMan, this.TBSN1, this.TBLicFile, this.ButFree, this.ButInstall, this.CBText, this.ButClearText, this.PBarWork, this.ButExit });
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmInsallation";
            this.Text = "QUAVENOR Installation";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInsallation_FormClosing);
            this.Load += new System.EventHandler(this.frmInsallation_Load);
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.Button ButExit;
        private System.Windows.Forms.CheckBox CBText;
        private System.Windows.Forms.TextBox TBAusgabe;
        private System.Windows.Forms.Button ButClearText;
        private System.Windows.Forms.PictureBox PicBild;
        private System.Windows.Forms.PictureBox PBBild0;
        private System.Windows.Forms.PictureBox PBBild1;
        private System.Windows.Forms.PictureBox PBBild2;
        private System.Windows.Forms.PictureBox PBBildFinished;
        private System.Windows.Forms.ProgressBar PBarWork;
        private System.Windows.Forms.Timer timBild;
        private System.Windows.Forms.Button ButLicMan;
        private System.Windows.Forms.TextBox TBSN1;
        private System.Windows.Forms.TextBox TBLicFile;
        private System.Windows.Forms.Button ButFree;
        private System.Windows.Forms.Button ButInstall;
    }
}
