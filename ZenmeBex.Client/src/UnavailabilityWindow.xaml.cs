/*
 * Shows a dialog that loads the shared CurrentDecision instance into radio buttons, a remember
 * checkbox and a printer list, then writes the user's choices back to that instance on OK. Release
 * can only be chosen when at least one printer exists.
 */
using System.Windows;

namespace ZenmeBex.Client
{
    /// <summary>
    /// Interaction logic for UnavailabilityWindow.xaml
    /// </summary>
    public partial class UnavailabilityWindow
    {
        public UnavailabilityWindow()
        {
            InitializeComponent();
            InitializeDecision();
        }

        private void InitializeDecision()
        {
            var d = CurrentDecision.Instance;
            // Null and empty printer lists are both treated as having no printers.
            var printersAvailable = d.Printers != null && d.Printers.Count > 0;
            // For example, a stored Release of true with an empty list still preselects Hold.
            if (d.Release && printersAvailable)
            {
                radioRelease.IsChecked = true;
            }
            else
            {
                radioHold.IsChecked = true;
            }
            if (d.Remember)
            {
                remember.IsChecked = true;
            }

            if (printersAvailable)
            {
                printerSelect.ItemsSource = d.Printers;
                // Items are matched by their Ip value, so the stored printer is reselected by IP,
                // not by object identity.
                printerSelect.SelectedValuePath = "Ip";
                printerSelect.DisplayMemberPath = "Name";
                if (d.Printer != null)
                {
                    printerSelect.SelectedValue = d.Printer.Ip;
                }
                // If no printer is stored, or its Ip matches no listed printer, the first one is
                // selected.
                if (printerSelect.SelectedIndex < 0)
                {
                    printerSelect.SelectedIndex = 0;
                }
            }
            else
            {
                radioRelease.IsEnabled = false;
            }
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            var d = CurrentDecision.Instance;
            // An indeterminate (null) checkbox state is saved as false.
            d.Release = radioRelease.IsChecked ?? false;
            // With no printers listed, SelectedItem is null and the stored Printer becomes null.
            d.Printer = (Printer) printerSelect.SelectedItem;
            d.Remember = remember.IsChecked ?? false;
            Close();
        }
    }
}
