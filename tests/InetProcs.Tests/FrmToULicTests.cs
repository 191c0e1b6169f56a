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
            afterName = StyleAt(at + "Internet Processes Viewer".Length, 1);
            Click(terms, "button2");
            return true;
        });
        Assert.StartsWith("• IMPORTANT - READ FIRST •", text);
        Assert.EndsWith("from time to time as updated Application releases may be available.", text);
        Assert.Equal(FontStyle.Bold, heading);
        Assert.Equal(FontStyle.Italic, name);
        Assert.Equal(FontStyle.Regular, afterName);
    }

    [Fact]
    public void UntickedAcceptWarnsThenOkRetriesAndCancelCloses()
    {
        bool refused = true, retried = false;
        Run(
            PressAcceptUnticked,
            () => Answer(DialogResult.OK),
            () =>
            {
                var terms = Terms();
                if (terms == null) return false;
                refused = ClsInetProcsMain.blToUAccepted;
                Find<CheckBox>(terms, "checkBox1").Checked = true;
                Click(terms, "button1");
                return true;
            },
            () =>
            {
                var main = Main();
                if (main == null) return false;
                retried = ClsInetProcsMain.blToUAccepted;
                main.Close();
                return true;
            });
        Assert.False(refused);
        Assert.True(retried);

        FrmToULic dialog = null;
        Run(
            () => (dialog = Terms()) != null && PressAcceptUnticked(),
            () => Answer(DialogResult.Cancel));
        Assert.True(dialog.IsDisposed || !dialog.Visible);
        Assert.False(ClsInetProcsMain.blToUAccepted);
    }

    private static bool PressAcceptUnticked()
    {
        var terms = Terms();
        if (terms == null) return false;
        Click(terms, "button1");
        return true;
    }

    private static bool Answer(DialogResult result)
    {
        var box = MessageBox();
        if (box == null) return false;
        box.DialogResult = result;
        return true;
    }
}
