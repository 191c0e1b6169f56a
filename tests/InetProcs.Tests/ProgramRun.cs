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
        var clock = Stopwatch.StartNew();
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                if (done < steps.Length && steps[done]()) done++;
                // A program that hangs is ended, and the test fails below.
                if (clock.Elapsed > TimeSpan.FromSeconds(60)) Application.Exit();
            };
            timer.Start();
            typeof(FrmInetProcsMain).Assembly.EntryPoint.Invoke(null, null);
        }
        Assert.Equal(steps.Length, done);
    }

    /// <summary>The terms dialog once it shows and its text is filled, else null.</summary>
    public static FrmToULic Terms() =>
        Application.OpenForms.OfType<FrmToULic>().FirstOrDefault(f => f.Visible && Find<RichTextBox>(f, "richTextBox1").TextLength > 0);

    public static FrmInetProcsMain Main() =>
        Application.OpenForms.OfType<FrmInetProcsMain>().FirstOrDefault(f => f.Visible);

    public static Form MessageBox() =>
        Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);

    public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

    /// <summary>Clicks after the current tick returns, so that a message box it opens can be answered.</summary>
    public static void Click(Form form, string button) =>
        form.BeginInvoke(new MethodInvoker(() => Find<Button>(form, button).PerformClick()));
}
