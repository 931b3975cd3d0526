/*
 * Collects a printer's status over SNMP into one MfpStatus by running fixed reads against the
 * device. DeviceStatus first asks the subclass for a connection, then fills Result in order:
 * status fields, supplies, trays and alerts. Subclasses provide the transport by implementing
 * ConnectToDevice, Read, Walk and Set, and every read here goes through them. Result is shared
 * state that the readers write into and add to, so it and its Trays, Supplies and Alerts lists
 * must exist before DeviceStatus runs.
 */
using System;
using System.Collections.Generic;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Web.Helpers;
using SnmpSharpNet;

namespace ZenmeBex.Web.DeviceMonitor
{
    public abstract class BaseSnmpWorker: ISnmpWorker
    {
        /// <summary>
        /// Must be non-null before DeviceStatus, because ReadStatus sets its fields directly and
        /// the table readers call Add on its lists.
        /// </summary>
        public MfpStatus Result { get; set; }

        /// <summary>
        /// Reads status, supplies, trays and alerts into Result, which the caller gets back; if no
        /// connection exists it throws TimeoutException.
        /// </summary>
        public MfpStatus DeviceStatus()
        {
            var connect = ConnectToDevice();
            // The check runs before any request, so nothing is sent to the device when
            // ConnectToDevice returns false.
            if (connect)
            {
                ReadStatus();
                ReadSupplies();
                ReadTrays();
                ReadAlerts();
                return Result;
            }
            else
            {
                throw new TimeoutException("Cannot connect to device");
            }
        }

        private void ReadStatus()
        {
            Result.Name = ReadString("1.3.6.1.2.1.1.5.0");
            // The raw integers are cast straight to the enums, and a missing value reads as 0.
            Result.DeviceStatus = (DeviceSnmpStatus) ReadInt("1.3.6.1.2.1.25.3.2.1.5.1");
            Result.PrinterStatus = (PrinterStatus) ReadInt("1.3.6.1.2.1.25.3.5.1.1.1");
            Result.PrinterErrorState = ReadLong("1.3.6.1.2.1.25.3.5.1.2.1");
        }

        private void ReadTrays()
        {
            // Walks the index column first to get the row numbers, then walks the whole table once
            // and reads each row out of that snapshot.
            var oidTrayIndeces = SnmpMibs.PrinterInputIndeces();
            var result = Walk(oidTrayIndeces);
            var indeces = result.ReadIndeces(oidTrayIndeces);

            // Each field below is looked up in this one snapshot by an OID built from the row
            // index, so there is one table walk rather than one request per cell.
            result = Walk(SnmpMibs.PrinterInputTable());
            foreach (var index in indeces)
            {
                var inputType = (InputType)result.ReadInt(SnmpMibs.PrinterInputType(index));
                // Only automatic sheet-feed trays are reported; other input types are skipped.
                if (inputType == InputType.SheetFeedAutoRemovableTray || inputType == InputType.SheetFeedAutoNonRemovableTray)
                {
                    var tray = new Tray
                    {
                        Media = result.ReadString(SnmpMibs.PrinterInputMedia(index)),
                        Name = result.ReadString(SnmpMibs.PrinterInputName(index)),
                        Capacity = result.ReadInt(SnmpMibs.PrinterInputCapacity(index)),
                        Current = result.ReadInt(SnmpMibs.PrinterInputCurrent(index)),
                        DimensionUnit = result.ReadInt(SnmpMibs.PrinterInputDimUnit(index)),
                        DimensionX = result.ReadInt(SnmpMibs.PrinterInputDimX(index)),
                        DimensionY = result.ReadInt(SnmpMibs.PrinterInputDimY(index))
                    };
                    Result.Trays.Add(tray);
                }
            }
        }

        private void ReadSupplies()
        {
            var oidColorantIndeces = SnmpMibs.PrinterColors();
            var result = Walk(oidColorantIndeces);
            var indeces = result.ReadIndeces(oidColorantIndeces);
            // Maps colorant index to colour, so each supply can be given its colour by its
            // colorant index.
            var colorants = new Dictionary<int, CmykColor>();
            foreach (var index in indeces)
            {
                var cmyk = CmykColorHelper.Parse(result.ReadString(SnmpMibs.PrinterColorValue(index)));
                // Dictionary.Add throws on a repeated key, so the same colorant index appearing
                // twice would abort the whole DeviceStatus call.
                colorants.Add(index, cmyk);
            }

            var oidSuppliesIndeces = SnmpMibs.PrinterSuppliesIndeces();
            result = Walk(oidSuppliesIndeces);
            indeces = result.ReadIndeces(oidSuppliesIndeces);

            result = Walk(SnmpMibs.PrinterSuppliesTable());
            foreach (var index in indeces)
            {
                var supplyType = (SupplyType)result.ReadInt(SnmpMibs.PrinterSupplyType(index));
                // An index with no entry in colorants gives CmykColor.Undefined. For example, an
                // unreadable column reads as 0, and unless a colorant row 0 exists, the supply's
                // colour becomes CmykColor.Undefined.
                var colorantIndex = result.ReadInt(SnmpMibs.PrinterSupplyColor(index));
                var supply = new Supply
                {
                    Color = colorants.ContainsKey(colorantIndex) ? colorants[colorantIndex] : CmykColor.Undefined,
                    Capacity = result.ReadInt(SnmpMibs.PrinterSupplyCapacity(index)),
                    Current = result.ReadInt(SnmpMibs.PrinterSupplyCurrent(index)),
                    Name = result.ReadString(SnmpMibs.PrinterSupplyName(index)),
                    Type = supplyType,
                };
                // Every supply row is added whatever its type, unlike trays, which are filtered by
                // input type.
                Result.Supplies.Add(supply);
            }
        }

        private void ReadAlerts()
        {
            var oidAlertIndeces = SnmpMibs.PrinterAlertIndeces();
            var result = Walk(oidAlertIndeces);
            var indeces = result.ReadIndeces(oidAlertIndeces);

            result = Walk(SnmpMibs.PrinterAlertTable());
            foreach (var index in indeces)
            {
                // Every alert row is added with no filtering, one Alert per index found in the
                // index walk.
                Result.Alerts.Add(new Alert
                {
                    Severity = (AlertSeverity)result.ReadInt(SnmpMibs.PrinterAlertSeverity(index)),
                    TrainingLevel = (AlertTrainingLevel)result.ReadInt(SnmpMibs.PrinterAlertTraining(index)),
                    Location = result.ReadInt(SnmpMibs.PrinterAlertLocation(index)),
                    Description = result.ReadString(SnmpMibs.PrinterAlertDescription(index)),
                    Persists = result.ReadTicks(SnmpMibs.PrinterAlertTime(index)),
                });
            }
        }

        public string DeviceModel()
        {
            return ReadString("1.3.6.1.2.1.25.3.2.1.3.1");
        }

        public string SerialNumber()
        {
            return ReadString("1.3.6.1.2.1.43.5.1.1.17.1");
        }

        public string ReadString(string oid)
        {
            // A null from Read is passed on as null rather than turned into an empty string, so
            // callers can tell a missing value from an empty one.
            var result = Read(oid);
            if (result == null)
                return null;

            return result.AsString();
        }

        /// <summary>
        /// A missing or unreadable value returns 0, so an error and a real zero read the same.
        /// </summary>
        public int ReadInt(string oid)
        {
            var result = Read(oid);
            if (result == null)
                return 0;

            return result.AsInt();
        }

        public long ReadLong(string oid)
        {
            // As in ReadInt, a null from Read gives 0.
            var result = Read(oid);
            if (result == null)
                return 0;

            return result.AsLong();
        }

        /// <summary>
        /// Reports whether a usable connection exists. DeviceStatus calls it before any read, and a
        /// false result makes it throw TimeoutException.
        /// </summary>
        protected abstract bool ConnectToDevice();

        /// <summary>
        /// Returns null when no value is available, and ReadString, ReadInt and ReadLong rely on
        /// that null to choose their defaults.
        /// </summary>
        public abstract AsnType Read(string oid);
        public abstract bool Set(params Vb[] vbs);
        /// <summary>
        /// Returns the OIDs and values found under the given OID. The table readers take row
        /// indices and cell values out of this map.
        /// </summary>
        public abstract Dictionary<Oid, AsnType> Walk(string oid);
    }
}
