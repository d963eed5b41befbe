using System;
using System.Threading;
using System.Windows.Forms;

namespace IxsaVo
{
    internal static class Program
    {
        /// <summary>
        /// Named mutex; its name is the single-instance key shared by every copy.
        /// </summary>
        private static readonly Mutex mutex = new(false, "zerocodUICaptureSservice");

        /// <summary>
        ///     应用程序的主入口点。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Waits up to 2 seconds for a closing copy to let go; if still held, this copy exits
            // silently.
            if (!mutex.WaitOne(TimeSpan.FromSeconds(2), false)) return;

            try
            {
                // To customize application configuration such as set high DPI settings or default font,
                // see https://aka.ms/applicationconfiguration.
                ApplicationConfiguration.Initialize();
                Application.Run(new FrmScreen());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "DeskTopCapture");
            }
            finally
            {
                //同步端正常结束解除互斥锁
                mutex.ReleaseMutex();
            }
        }
    }
}
