/*
 * Runs WPF dialogs on their own single-threaded-apartment thread and blocks the caller until the
 * dialog closes. The browser dialog is bracketed between WindowsInterop.Hook and Unhook calls.
 */
using System.Threading;

namespace ZenmeBex.Client
{
    internal class UiHelper
    {
        public static void ShowBrowser(string url)
        {
            WindowsInterop.Hook();
            ShowWindowAndWait(() =>
            {
                var b = new BrowserWindow();
                b.Navigate(url);
                b.ShowDialog();
            });
            WindowsInterop.Unhook();
        }

        public static void ShowServerUnavailable()
        {
            ShowWindowAndWait(() =>
            {
                var b = new UnavailabilityWindow();
                b.ShowDialog();
            });
        }

        public static void ShowWindowAndWait(ThreadStart start)
        {
            var thread = new Thread(start);
            // WPF windows need an STA thread, and the apartment state must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join blocks until the dialog closes and the delegate returns, so the caller resumes
            // only afterwards.
            thread.Join();
        }
    }
}
