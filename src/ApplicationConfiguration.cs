using System.Windows.Forms;

namespace InetProcs;

internal static class ApplicationConfiguration{
  /// <summary>Initialize the application configuration.</summary>
  public static void Initialize() {
    Application.EnableVisualStyles();
    // Throws if called after the first window has been created.
    Application.SetCompatibleTextRenderingDefault(false);
#if NET
    Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
  }
}
