/*
 * Shows the terms dialog modally when the main window loads, then reads the static flag that the
 * dialog leaves in ClsInetProcsMain to decide whether the window stays open.
 */
using System;
using System.Windows.Forms;

namespace InetProcs;

/// <summary>
/// Main window. On load it shows the start-up terms dialog and closes, ending the application,
/// unless the terms were accepted there.
/// </summary>
public class FrmInetProcsMain : Form
{
    public FrmInetProcsMain()
    {
        InitializeComponent();
    }

    private void FrmInetProcsMain_Load(object sender, EventArgs e)
    {
        using (var frmToULic = new FrmToULic())
        {
            frmToULic.ShowDialog(this);
        }
        // ShowDialog blocks until the dialog closes, so the flag read here holds the dialog's
        // final choice.
        if (!ClsInetProcsMain.blToUAccepted)
        {
            Close();
        }
    }

    private void InitializeComponent()
    {
            this.SuspendLayout();
            // 
            // FrmInetProcsMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1024, 600);
            this.Icon = global::InetProcs.Properties.Resources.InetProcs;
            this.Name = "FrmInetProcsMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Internet Processes Viewer";
            this.Load += new System.EventHandler(this.FrmInetProcsMain_Load);
            this.ResumeLayout(false);

    }
}
