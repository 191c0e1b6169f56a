using Xunit;
using static InetProcs.Tests.ProgramRun;

namespace InetProcs.Tests;

public class ProgramTests
{
    [Fact]
    public void TickedAcceptLeavesTheMainWindowOpen()
    {
        var mainOpen = false;
        Run(
            () =>
            {
                var terms = Terms();
                if (terms == null) return false;
                Find<System.Windows.Forms.CheckBox>(terms, "checkBox1").Checked = true;
                Click(terms, "button1");
                return true;
            },
            () =>
            {
                var main = Main();
                if (main == null) return false;
                mainOpen = ClsInetProcsMain.blToUAccepted && Terms() == null;
                main.Close();
                return true;
            });
        Assert.True(mainOpen);
    }

    [Fact]
    public void DeclineEndsTheProgramEvenWithTheBoxTicked()
    {
        FrmInetProcsMain main = null;
        Run(() =>
        {
            var terms = Terms();
            if (terms == null) return false;
            main = (FrmInetProcsMain)terms.Owner;
            Find<System.Windows.Forms.CheckBox>(terms, "checkBox1").Checked = true;
            Click(terms, "button2");
            return true;
        });
        Assert.True(main.IsDisposed || !main.Visible);
        Assert.False(ClsInetProcsMain.blToUAccepted);
    }
}
