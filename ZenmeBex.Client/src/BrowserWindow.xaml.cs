/*
 * Hosts a browser control that loads a given address and closes its own window as soon as a loaded
 * page's address contains "Select".
 */
using System.Windows;
using System.Windows.Navigation;

namespace ZenmeBex.Client
{
    /// <summary>
    /// Interaction logic for BrowserWindow.xaml
    /// </summary>
    public partial class BrowserWindow
    {
        public BrowserWindow()
        {
            InitializeComponent();
        }

        private void WebBrowser_LoadCompleted(object sender, NavigationEventArgs e)
        {
            // The match is case-sensitive and can fall anywhere in the full address, including its
            // query string.
            if (e.Uri.ToString().Contains("Select"))
            {
                Close();
            }
        }

        public void Navigate(string url)
        {
            webBrowser1.Navigate(url);
        }
    }
}
