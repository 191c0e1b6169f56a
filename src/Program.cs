/*
 * Sets up visual styles and DPI, then runs FrmInetProcsMain's message loop.
 */
using System;
using System.Windows.Forms;

namespace InetProcs;

internal static class Program
{

    [STAThread]
    private static void Main()
    {
        ApplicationConfiguration.Initialize();
        Application.Run(new FrmInetProcsMain());
    }

}
