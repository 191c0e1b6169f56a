using Xunit;
using static InetProcs.Tests.ProgramRun;

namespace InetProcs.Tests;

public class ProgramTests
{
    [Fact]
    public void TickedAcceptLeavesTheMainWindowOpen()
    {
        var accepted = false;
        Run(() => Press("button1", tick: true), CloseMain(choice => accepted = choice));
        Assert.True(accepted);
    }

    /// <summary>Run fails unless Main returns by itself, which it does once the main window closes.</summary>
    [Fact]
    public void DeclineEndsTheProgramEvenWithTheBoxTicked()
    {
        Run(() => Press("button2", tick: true));
        Assert.False(ClsInetProcsMain.blToUAccepted);
    }
}
