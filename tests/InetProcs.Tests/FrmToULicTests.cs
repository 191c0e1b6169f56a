/*
 * Starts the program through ProgramRun and checks the terms dialog. One test checks that the
 * agreement text is complete and that bold and italic cover only the intended spans. The other
 * checks that an unticked accept raises a message box, where OK leaves the dialog open for a retry
 * and Cancel ends the program unaccepted.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static InetProcs.Tests.ProgramRun;

namespace InetProcs.Tests;

public class FrmToULicTests
{
    [Fact]
    public void AgreementIsWholeAndEachStyledSpanIsReset()
    {
        string text = null;
        FontStyle heading = 0, name = 0, afterName = 0;
        Run(() =>
        {
            var terms = Terms();
            // Returning false repeats this step on the next timer tick until the dialog shows with
            // its text filled.
            if (terms == null) return false;
            var box = Find<RichTextBox>(terms, "richTextBox1");
            text = box.Text;
            FontStyle StyleAt(int start, int length)
            {
                box.Select(start, length);
                return box.SelectionFont.Style;
            }
            heading = StyleAt(text.IndexOf("[Privacy]"), "[Privacy]".Length);
            var at = text.IndexOf("Internet Processes Viewer");
            name = StyleAt(at, "Internet Processes Viewer".Length);
            // One character just past the name shows the italic style stops where the name ends.
            afterName = StyleAt(at + "Internet Processes Viewer".Length, 1);
            return Press("button2");
        });
        Assert.StartsWith("• IMPORTANT - READ FIRST •", text);
        Assert.EndsWith("from time to time as updated Application releases may be available.", text);
        Assert.Equal(FontStyle.Bold, heading);
        Assert.Equal(FontStyle.Italic, name);
        Assert.Equal(FontStyle.Regular, afterName);
    }

    /// <summary>OK leaves the dialog open for a ticked retry; Cancel closes it, and so ends the program.</summary>
    [Fact]
    public void UntickedAcceptWarnsThenOkRetriesAndCancelCloses()
    {
        var retried = false;
        Run(
            () => Press("button1"),
            () => Answer(DialogResult.OK),
            () => Press("button1", tick: true),
            CloseMain(choice => retried = choice));
        // Set only once the main window opens after the ticked retry, carrying the accepted
        // choice.
        Assert.True(retried);

        Run(() => Press("button1"), () => Answer(DialogResult.Cancel));
        Assert.False(ClsInetProcsMain.blToUAccepted);
    }
}
