/*
 * Shows a fixed-size, borderless agreement dialog and leaves the user's answer in the static flag
 * ClsInetProcsMain.blToUAccepted. On Load, a short-lived worker thread posts FunctionOnLoad back
 * to the form's own thread, which resets the flag to false and fills the read-only rich text box
 * with formatted text. Accept sets the flag to true only when the check box is ticked, and Decline
 * sets it to false. A failure while starting the thread or filling the text shows an error box,
 * sets exit code 1 or 2, and calls Application.Exit.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace InetProcs;

public class FrmToULic : Form
{
    /// <summary>
    /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private PictureBox pictureBox1;

    private Label label1;

    /// <summary>
    /// Holds the agreement text. It is read-only and anchored on all four sides, and it is filled
    /// only by FunctionOnLoad.
    /// </summary>
    private RichTextBox richTextBox1;

    /// <summary>
    /// Accept sets the flag to true only while this box is checked.
    /// </summary>
    private CheckBox checkBox1;

    private Button button1;

    private Button button2;

    public FrmToULic()
    {
        InitializeComponent();
    }

    /// <summary>
    /// A separate thread hands filling the agreement text back to this form's own thread, since
    /// the rich text box must not be touched from another thread. If creating or starting that
    /// thread throws, the application ends with exit code 1.
    /// </summary>
    private void FrmToULic_Load(object sender, EventArgs e)
    {
        //  LAUNCH this form's main business logic function; its own thread hands it back to this form's thread.
        try
        {
            // The lambda does no work itself. BeginInvoke only queues FunctionOnLoad and returns,
            // so the thread ends at once, and the text is filled on the form's thread after this
            // Load handler has returned.
            var objThread = new Thread(() =>
            {
                BeginInvoke(new MethodInvoker(FunctionOnLoad));
            }) { Priority = ThreadPriority.Normal };
            // The apartment state has to be set before Start, because changing it on a thread that
            // is already running throws.
            objThread.SetApartmentState(ApartmentState.MTA);
            objThread.Start();
        }
        catch (Exception ex)
        {
            // Form.ActiveForm can be null, and in that case the message box is shown without an
            // owner.
            MessageBox.Show(Form.ActiveForm, "Err: ToU0x01 " + ex.Message.Trim(), "InetProcs", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // Exit code 1 marks a failure to start the thread, and exit code 2 marks a failure to
            // fill the text.
            Environment.ExitCode = 1;
            Application.Exit();
        }

    }

    private void FunctionOnLoad()
    {
        //  Populate T&Cs richtextbox.
        try
        {
            // The flag is cleared first, so a fill never keeps an earlier true value.
            ClsInetProcsMain.blToUAccepted = false;

            // Clear empties the box, so a second fill does not append the text twice.
            richTextBox1.Clear();

            // AppendText leaves the caret at the end of the text, so a SelectionFont set just
            // before each append styles only the run being added. Each run therefore sets its own
            // style first. For example, a Bold heading is followed by a reset to Regular, or the
            // body would stay bold.
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Bold);
            richTextBox1.AppendText("• IMPORTANT - READ FIRST •\r\n");

            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Bold);
            richTextBox1.AppendText("• End-user Terms of Use and Licensing Agreement (EULA) •\r\n\r\n");

            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText("This End-User Terms of Use and Licensing Agreement (EULA) is a legal agreement between " +
                 "you (either an individual or individual operating on behalf of another entity) and Brightfield Labs, " +
                 "LLC. This EULA governs your use of the software ");
            // The name is set in italics, and the style goes back to Regular straight after it so
            // the rest of the sentence is plain.
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Italic);
            richTextBox1.AppendText("Internet Processes Viewer");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText(", " +
                "(the Application), " +
                "along with the associated documentation, proprietary & intellectual property. " +
                "You are bound by the terms of this EULA when you check the box below, indicating that you have read and agree " +
                "to these terms then click or press [Accept] or you otherwise make use of the Application. If you do not agree to the terms of this EULA, you must select [Decline] and you must not use the Application.\r\n\r\n");

            // Each section follows the same pattern: a bold bracketed heading, then a Regular body
            // ending in a blank line.
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Bold);
            richTextBox1.AppendText("[Licensing, Application Use]\r\n");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText("The computer running the Application is the 'hosting' computer. " +
                "The Application is licensed per-user on the hosting computer. Upon your accepting all terms of this EULA, Brightfield Labs grants you a limited, non-exclusive, non-transferable, non-sublicensable, revocable, perpetual end-user license to use this Application at no cost on this computer. " +
                "Your acceptance of the terms stated herein is required for the Application to function. After accepting this EULA, simply run the Application interactively in a Windows desktop environment on the hosting computer. No Application installation is needed although the .NET 6 desktop runtime must be installed separately. ");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Italic);
            richTextBox1.AppendText("Running the Application as Administrator is recommended to get the best results.");
            // The style goes back to Regular before the line breaks, so the italic run stops at
            // the end of its sentence.
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText("\r\n\r\n");

            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Bold);
            richTextBox1.AppendText("[Intellectual Property Notice]\r\n");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText("This Application is proprietary. It is not open source. The application provides a small sample " +
                "of the technologies leveraged in customized software products that result from any custom engagements you may enter " +
                "into with Brightfield Labs, LLC. You are not obligated to enter into " +
                "a custom engagement with Brightfield Labs, LLC, to use this paticular Application, however. " +
                "You are not permitted to lease, rent, sublicense, sell, modify, reverse engineer, " +
                "decompile, create derivative works from, or attempt to derive the source code of the Application. " +
                "This EULA does not grant you any rights to Brightfield Labs's trademarks, service marks, logos, proprietary, " +
                "or other intellectual property. Brightfield Labs reserves all rights, title, interest, and license (express or implied) to the Application. " +
                "You must not inhibit the Application from displaying all proprietary notices, " +
                "markings, and branding associated with the Application.\r\n\r\n");

            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Bold);
            richTextBox1.AppendText("[Privacy]\r\n");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText("Brightfield Labs retains all communications related to this Application which consitutes " +
                "a necessary part of doing business. Brightfield Labs will not sell your personal information or provide it to marketing entities. " +
                "The Application does not collect, store, or transmit any of your personal data. The Application may communicate automatically with Microsoft only for download of the .NET 6 desktop runtime if it is needed by your hosting computer. The Application does not otherwise communicate with any other hosts.\r\n\r\n");

            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Bold);
            richTextBox1.AppendText("[Disclaimer & Indemnification]\r\n");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText("The Application is provided without warranty. There is no guarantee that the Application is free from bugs and/or program limitations. " +
                   "You agree to hold harmless Brightfield Labs, LLC, Alex Sample, from any loss, " +
                   "cost, liability or damages (including legal fees) arising from or relating to any claim or grievance in connection with the " +
                   "use of this Application. You agree to use this Application only in an ethical manner and for lawful purposes.\r\n\r\n");

            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Bold);
            richTextBox1.AppendText("[Application Support]\r\n");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText("Application support questions and other Cybersecurity incident and custom product engagement questions may be sent via email to: ");
            // DetectUrls is false, so this address and the site runs below appear as italic text
            // and not as clickable links.
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Italic);
            richTextBox1.AppendText("AppSupport@brightfieldlabs.example");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText(
                ". I believe this application to be easy to understand and straightforward to use by individuals possessing at least a " +
                "basic level of technical proficiency in matters of Cybersecurity, Network Administration, and Systems Management. " +
                "An updated ");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Italic);
            richTextBox1.AppendText("Application User's Guide");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText(" is included in each .zip archive containing Application version updates distributed on ");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Italic);
            richTextBox1.AppendText("https://www.brightfieldlabs.example");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText(
                ". Automatic tips are built into the Application, providing insight to its functions. If you have an application question, " +
                "I am usually able to respond within 2 days from the time the email arrives in my inbox. " +
                "I will try to respond to all serious email requests regarding this Application as soon as possible. Please check back to ");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Italic);
            richTextBox1.AppendText("https://www.brightfieldlabs.example");
            richTextBox1.SelectionFont = new Font(richTextBox1.Font, FontStyle.Regular);
            richTextBox1.AppendText(" from time to time as updated Application releases may be available.");

            // The inner catch swallows a failed caret reset, so that failure alone cannot reach
            // the exit path below.
            try
            {
                // Prevents pre-selecting text in the rich text box when initially opened.
                richTextBox1.Select(0, 0);
            }
            catch (Exception) { }
        }
        catch (Exception ex)
        {
            // Exit code 2 tells a failure while filling the text apart from a failure to start the
            // thread in the Load handler.
            MessageBox.Show(Form.ActiveForm, "Err: MNToU0x02 " + ex.Message.Trim(), "InetProcs", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            Environment.ExitCode = 2;
            Application.Exit();
        }
    }

    /// <summary>
    /// When the box is unchecked, the flag is set to false and the user is prompted. OK keeps the
    /// dialog open so they can tick the box and retry, while Cancel or closing the prompt closes
    /// the dialog with the flag still false. When the box is checked, the flag is set to true
    /// before Close.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        if (!checkBox1.Checked)
        {
            ClsInetProcsMain.blToUAccepted = false;
            if (MessageBox.Show(Form.ActiveForm, "If you have read and agree to this 'Terms of Use and Licensing Agreement' and intend to proceed with using the Application, please check the box and retry the [Accept] button.", "InetProcs", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK) { Close(); }
        }
        else
        {
            ClsInetProcsMain.blToUAccepted = true;
            Close();
        }
    }

    /// <summary>
    /// Decline always records false and closes, whatever the check box shows.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        ClsInetProcsMain.blToUAccepted = false;
        Close();
    }

    /// <summary>
    /// Disposes the designer container when there is one, then lets the base Form release the
    /// controls and the window handle.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls. MinimumSize and MaximumSize both equal the client size, so the 800×450
    /// layout never resizes, and with no border there is no title bar or caption buttons. Dpi
    /// auto-scaling from 96 scales the positions with the system DPI. Load is wired at the end, so
    /// FrmToULic_Load runs when the form is first shown.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmToULic));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::InetProcs.Properties.Resources.imgCALLARELLogoSplScn00;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(4, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(502, 130);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(512, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(282, 130);
            this.label1.TabIndex = 1;
            this.label1.Text = "Internet Processes Viewer\r\nInetProcs v3.8.5.0\r\nWindows ® 10 && 11 64-bit, .NET 6" +
    "\r\nTerms of Use and Licensing";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.DetectUrls = false;
            this.richTextBox1.ForeColor = System.Drawing.Color.Black;
            this.richTextBox1.Location = new System.Drawing.Point(4, 140);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(788, 239);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(204, 385);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(388, 19);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "I have read and agree to this \'Terms of Use and Licensing Agreement\'";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(55, 415);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(200, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Accept";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(535, 415);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(200, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Decline";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // FrmToULic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 450);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 450);
            this.Name = "FrmToULic";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FrmToULic_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
}
