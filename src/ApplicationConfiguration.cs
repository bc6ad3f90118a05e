using System.Windows.Forms;

internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        // Visual styles must be enabled before any control is created, or controls keep the
        // classic look.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
#if NETCOREAPP
        Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
    }
}
