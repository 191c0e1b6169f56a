using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InetProcs.Tests;

/// <summary>
/// Runs Program.Main, the program's own start, while a timer plays the user's part: each tick
/// runs the current step until it returns true, then moves on to the next.
/// </summary>
internal static class ProgramRun
{
    public static void Run(params Func<bool>[] steps)
    {
        var done = 0;
        var hung = false;
        var clock = Stopwatch.StartNew();
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                if (done < steps.Length && steps[done]()) done++;
                // A program that does not end by itself is ended, and the test fails below.
                if (clock.Elapsed < TimeSpan.FromSeconds(30)) return;
                hung = true;
                // One form a tick, the newest first, so that each modal loop ends before its owner closes.
                // A form is enabled first: one left disabled by a modal box that failed ignores Close.
                var newest = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (newest == null) return;
                newest.Enabled = true;
                newest.Close();
            };
            // A control touched from a thread other than its own then throws every time, not only
            // when it happens to race with painting.
            Control.CheckForIllegalCrossThreadCalls = true;
            timer.Start();
            typeof(FrmInetProcsMain).Assembly.EntryPoint.Invoke(null, null);
        }
        Assert.Equal(steps.Length, done);
        Assert.False(hung);
    }

    /// <summary>The terms dialog once it shows and its text is filled, else null.</summary>
    public static FrmToULic Terms() =>
        Application.OpenForms.OfType<FrmToULic>().FirstOrDefault(f => f.Visible && Find<RichTextBox>(f, "richTextBox1").TextLength > 0);

    public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

    /// <summary>
    /// Once the terms dialog shows: ticks its box if asked, then presses the button after the
    /// current tick returns, so that a message box it opens can be answered by the next step.
    /// </summary>
    public static bool Press(string button, bool tick = false)
    {
        var terms = Terms();
        if (terms == null) return false;
        if (tick) Find<CheckBox>(terms, "checkBox1").Checked = true;
        terms.BeginInvoke(new MethodInvoker(() => Find<Button>(terms, button).PerformClick()));
        return true;
    }

    /// <summary>Once a message box shows, answers it as the user's button would.</summary>
    public static bool Answer(DialogResult result)
    {
        var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
        if (box == null) return false;
        box.DialogResult = result;
        return true;
    }

    /// <summary>Once the main window shows: hands on the terms choice, then closes the window.</summary>
    public static Func<bool> CloseMain(Action<bool> choice) => () =>
    {
        var main = Application.OpenForms.OfType<FrmInetProcsMain>().FirstOrDefault(f => f.Visible);
        if (main == null) return false;
        choice(ClsInetProcsMain.blToUAccepted);
        main.Close();
        return true;
    };
}
