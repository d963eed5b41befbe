using System.Windows.Forms;

namespace IxsaVo
{
    /// <summary>
    ///     Application start-up settings, as the Windows Forms build generates them for .NET Framework.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
