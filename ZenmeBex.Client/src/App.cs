/*
 * Runs a tray-only WPF application that answers the printing node until the user chooses Exit.
 * Main wires Exit to stop the listener, creates the icon and starts listening, then blocks in Run
 * and disposes the icon afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using H.NotifyIcon;

namespace ZenmeBex.Client
{
    /// <summary>
    /// Shows the tray icon (Exit in its menu) and answers the printing node on TCP 14262 until Exit.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            // OnExplicitShutdown keeps the app running with no window open, since only a tray icon
            // is ever shown.
            var app = new App {ShutdownMode = ShutdownMode.OnExplicitShutdown};
            var listener = new ClientListener(14262, UiHelper.ShowServerUnavailable);
            var viewModel = new MyNotifyIconViewModel();
            viewModel.OnExit += listener.Stop;
            var trayIcon = new TaskbarIcon
            {
                IconSource = new GeneratedIconSource {Text = "Z"},
                ToolTipText = "ZenmeBex",
                ContextMenu = new ContextMenu {Items = {new MenuItem {Header = "Exit", Command = viewModel.ExitApplicationCommand}}}
            };
            trayIcon.ForceCreate();
            listener.Start();
            app.Run();
            // Reached only after Run returns.
            trayIcon.Dispose();
        }
    }
}
