/*
 * Builds a small fixed-size dialog whose label says the serial number is entered in the licence
 * monitor, which opens next, and whose only button closes it.
 */
using System.Windows.Forms;

namespace QUAVENOR
{
    public class frmInfo : Form
    {
        private Label LabInfo;
        private Button ButOK;

        public frmInfo()
        {
            this.LabInfo = new System.Windows.Forms.Label();
            this.ButOK = new System.Windows.Forms.Button();
            this.LabInfo.Location = new System.Drawing.Point(12, 12);
            this.LabInfo.Size = new System.Drawing.Size(320, 45);
            this.LabInfo.Text = "Die Seriennummer wird im Lizenzmonitor eingegeben, der sich als Nächstes öffnet.";
            // With DialogResult set to OK, a click closes the form when it is shown with
            // ShowDialog and returns OK, without a click handler.
            this.ButOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButOK.Location = new System.Drawing.Point(132, 65);
            this.ButOK.Size = new System.Drawing.Size(80, 25);
            this.ButOK.Text = "OK";
            // AcceptButton makes Enter close the dialog the same way.
            this.AcceptButton = this.ButOK;
            this.ClientSize = new System.Drawing.Size(344, 100);
            this.Controls.Add(this.LabInfo);
            this.Controls.Add(this.ButOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Text = "Seriennummer";
        }
    }
}
