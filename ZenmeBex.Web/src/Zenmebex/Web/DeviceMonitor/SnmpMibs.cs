/*
 * Builds the SNMP OID strings used to poll printers: scalar instances, walk roots for whole
 * tables, and per-row cells. Row cells come from format templates in which {0} is the column
 * constant and {1} the row index. Small private helpers fill in each template, and the public
 * methods fix the column, so callers pass only the row index.
 */
namespace ZenmeBex.Web.DeviceMonitor
{
    internal class SnmpMibs
    {
        // ReSharper disable once InconsistentNaming
        public const string PrinterMib = "1.3.6.1.2.1.43.";
        public const string ColorMib = "1.3.6.1.2.1.43.12.1.1.4.1";
        /// <summary>
        /// The component between column and row is fixed at 1. Example: PrinterSupplyCurrent(2)
        /// formats column 9 and row 2 into 1.3.6.1.2.1.43.11.1.1.9.1.2.
        /// </summary>
        public const string SupplyMib = "1.3.6.1.2.1.43.11.1.1.{0}.1.{1}";
        /// <summary>
        /// Column numbers placed into SupplyMib by the PrinterSupply methods.
        /// </summary>
        public const int SupplyColor = 3;
        public const int SupplyType = 5;
        public const int SupplyDescription = 6;
        public const int SupplyCapacity = 8;
        public const int SupplyCurrent = 9;
        public const string InputMib = "1.3.6.1.2.1.43.8.2.1.{0}.1.{1}";
        /// <summary>
        /// Column numbers placed into InputMib by the PrinterInput methods.
        /// </summary>
        public const int InputType = 2;
        public const int InputDimUnit = 3;
        public const int InputDimX = 6;
        public const int InputDimY = 7;
        public const int InputMaxCapacity = 9;
        public const int InputCurrent = 10;
        public const int InputMedia = 12;
        public const int InputName = 13;
        public const string AlertMib = "1.3.6.1.2.1.43.18.1.1.{0}.1.{1}";
        /// <summary>
        /// Column numbers placed into AlertMib by the PrinterAlert methods.
        /// </summary>
        public const int AlertSeverity = 2;
        public const int AlertTraining = 3;
        public const int AlertLocation = 6;
        public const int AlertDescription = 8;
        public const int AlertTime = 9;
        
        /// <summary>
        /// Ends in .0, the instance suffix for a scalar, so it can be read directly with Get.
        /// </summary>
        public const string SysName = "1.3.6.1.2.1.1.5.0";

        /// <summary>
        /// These OIDs already end in a fixed instance of 1, so Get on them returns one value, not a
        /// table.
        /// </summary>
        public const string DeviceStatus = "1.3.6.1.2.1.25.3.2.1.5.1";

        public const string PrinterStatus = "1.3.6.1.2.1.25.3.5.1.1.1";

        public const string PrinterErrorState = "1.3.6.1.2.1.25.3.5.1.2.1";

        public const string SerialNumber = "1.3.6.1.2.1.43.5.1.1.17.1";

        public const string DeviceModel = "1.3.6.1.2.1.25.3.2.1.3.1";

        public static string PrinterColors()
        {
            return ColorMib;
        }

        /// <summary>
        /// Appends the index to ColorMib. Example: index 3 gives 1.3.6.1.2.1.43.12.1.1.4.1.3.
        /// </summary>
        public static string PrinterColorValue(int index)
        {
            return $"{ColorMib}.{index}";
        }

        /// <summary>
        /// Equals the SupplyMib template with column 2 and no row. Each child found under it ends
        /// in a row index that the PrinterSupply methods accept.
        /// </summary>
        public static string PrinterSuppliesIndeces()
        {
            return $"{PrinterMib}11.1.1.2.1";
        }

        /// <summary>
        /// Root of the whole subtree, meant for Walk and not for Get.
        /// </summary>
        public static string PrinterSuppliesTable()
        {
            return $"{PrinterMib}11";
        }

        private static string PrinterSupply(int mib, int idx)
        {
            return string.Format(SupplyMib, mib, idx);
        }

        public static string PrinterSupplyType(int idx)
        {
            return PrinterSupply(SupplyType, idx);
        }

        public static string PrinterSupplyColor(int idx)
        {
            return PrinterSupply(SupplyColor, idx);
        }

        public static string PrinterSupplyName(int idx)
        {
            return PrinterSupply(SupplyDescription, idx);
        }

        public static string PrinterSupplyCapacity(int idx)
        {
            return PrinterSupply(SupplyCapacity, idx);
        }

        public static string PrinterSupplyCurrent(int idx)
        {
            return PrinterSupply(SupplyCurrent, idx);
        }

        private static string PrinterInput(int mib, int idx)
        {
            return string.Format(InputMib, mib, idx);
        }

        public static string PrinterInputType(int idx)
        {
            return PrinterInput(InputType, idx);
        }

        public static string PrinterInputMedia(int idx)
        {
            return PrinterInput(InputMedia, idx);
        }

        public static string PrinterInputName(int idx)
        {
            return PrinterInput(InputName, idx);
        }

        public static string PrinterInputCapacity(int idx)
        {
            return PrinterInput(InputMaxCapacity, idx);
        }

        public static string PrinterInputCurrent(int idx)
        {
            return PrinterInput(InputCurrent, idx);
        }

        public static string PrinterInputDimUnit(int idx)
        {
            return PrinterInput(InputDimUnit, idx);
        }

        public static string PrinterInputDimX(int idx)
        {
            return PrinterInput(InputDimX, idx);
        }

        public static string PrinterInputDimY(int idx)
        {
            return PrinterInput(InputDimY, idx);
        }

        /// <summary>
        /// Same pattern as the supplies index root: InputMib column 2 with the row left off.
        /// </summary>
        public static string PrinterInputIndeces()
        {
            return $"{PrinterMib}8.2.1.2.1";
        }

        /// <summary>
        /// Walk root for the input table; it stops at 8.2.1, while the supplies root stops at 11.
        /// </summary>
        public static string PrinterInputTable()
        {
            return $"{PrinterMib}8.2.1";
        }

        /// <summary>
        /// AlertMib column 2 with the row left off, giving the alert row indices when walked.
        /// </summary>
        public static string PrinterAlertIndeces()
        {
            return $"{PrinterMib}18.1.1.2.1";
        }

        public static string PrinterAlertTable()
        {
            return $"{PrinterMib}18.1.1";
        }

        private static string PrinterAlert(int mib, int idx)
        {
            return string.Format(AlertMib, mib, idx);
        }

        public static string PrinterAlertSeverity(int idx)
        {
            return PrinterAlert(AlertSeverity, idx);
        }

        public static string PrinterAlertTraining(int idx)
        {
            return PrinterAlert(AlertTraining, idx);
        }

        public static string PrinterAlertLocation(int idx)
        {
            return PrinterAlert(AlertLocation, idx);
        }

        public static string PrinterAlertDescription(int idx)
        {
            return PrinterAlert(AlertDescription, idx);
        }

        public static string PrinterAlertTime(int idx)
        {
            return PrinterAlert(AlertTime, idx);
        }
    }
}
