/*
 * Wraps a COM dispatch object for a printing service and forwards each call to it by a numeric
 * dispatch ID through DispatchUtility, turning returned string collections into arrays. Printer,
 * model, port and default-printer members are single forwarding calls. The licence methods also
 * unpack status codes, by-reference outputs and a nested object table into typed results. The
 * wrapped object is held until Dispose releases it; there is no other shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using Fenritor.Obtadex.Enums;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// The constructor is internal, so only code in this assembly that already holds the dispatch
    /// object can create instances.
    /// </summary>
    public class PrinterSystem : IPrinterSystem, IDisposableDispatcher, IDispatcher
    {
        /// <summary>
        /// Dispatch IDs passed to DispatchUtility. The server picks the operation by ID alone, so
        /// each method must use the ID of its own member.
        /// </summary>
        private static int _dispFamilies = 0x1;
        private static int _dispModels = 0x2;
        private static int _dispPrinters = 0x3;
        private static int _dispPorts = 0x4;
        private static int _dispAdd = 0x5;
        private static int _dispRemove = 0x6;
        private static int _dispRename = 0x7;
        private static int _dispChangePort = 0x8;
        private static int _dispDefaultPrinter = 0x9;
        private static int _dispPrinterInfos = 0xA;
        private static int _dispGetTcpIpPorts = 0xB;
        private static int _dispSetTcpIpPorts = 0xC;
        private static int _dispIsPrinterLicenseLimited = 0xD;
        private static int _dispAddEx = 0xE;
        private static int _dispPortsEx = 0xF;
        private static int _dispLicensedPrinters = 0x11;
        private static int _dispUseLicensePrinter = 0x12;
        private static int _dispFreeLicensePrinter = 0x13;
        private static int _dispSetPrinterLicensePermanent = 0x16;
        private static int _dispGetCloudPorts = 0x17;

        /// <summary>
        /// Dispose sets this to null after releasing the COM reference. Methods read it without a
        /// check, so calls after disposal pass null on to DispatchUtility.
        /// </summary>
        private IDispatch _iPrinterSystem;

        internal PrinterSystem(IDispatch obj)
        {
            this._iPrinterSystem = obj;
        }

        #region IDispatcher

        public bool IsDisposed { get; private set; }

        public IDispatch Dispatcher => this._iPrinterSystem;

        #endregion

        #region IPrinterSystem

        /// <summary>
        /// The server returns a collection object, which StringsToArray flattens. The enum is sent
        /// as its integer value.
        /// </summary>
        public string[] Printers(KindOfPrinters kindOf = KindOfPrinters.InternalPrinters)
        {
            return DispatchUtility.StringsToArray(
                DispatchUtility.InvokeMember<IDispatch>(this._iPrinterSystem, _dispPrinters, new object[]{(int)kindOf}));
        }

        /// <summary>
        /// Each entry is expected to hold a comma, and the name is the text before the first one,
        /// so "P1,LPT1:" yields "P1". An entry without a comma makes IndexOf return -1, and
        /// Substring then throws.
        /// </summary>
        public string[] PrintersNames(KindOfPrinters kindOf)
        {
            string[] values = this.Printers(kindOf);
            string[] names = new string[values.Length];
            for (var i = 0; i < values.Length; i++)
            {
                string s = values[i];
                names[i] = s.Substring(0, s.IndexOf(','));
            }
            return names;
        }

        public string[,] PrinterInfos(string strPrinterName)
        {
            return DispatchUtility.InvokeMember<string[,]>(
                this._iPrinterSystem, _dispPrinterInfos, new object[] { strPrinterName });
        }

        /// <summary>
        /// Reading and writing use the same dispatch ID, as a property get and a property put.
        /// </summary>
        public string DefaultPrinter
        {
            get
            {
                return DispatchUtility.GetProperty<string>(
                    this._iPrinterSystem, _dispDefaultPrinter);
            }
            set
            {
                DispatchUtility.SetProperty(
                    this._iPrinterSystem, _dispDefaultPrinter, new object[] { value });
            }
        }

        public string[] Families()
        {
            return DispatchUtility.StringsToArray(
                DispatchUtility.InvokeMember<IDispatch>(this._iPrinterSystem, _dispFamilies));
        }

        public string[] Models(string family = "")
        {
            return DispatchUtility.StringsToArray(
                DispatchUtility.InvokeMember<IDispatch>(
                    this._iPrinterSystem, _dispModels, new object[] { family }));
        }

        public string[] Ports()
        {
            return DispatchUtility.StringsToArray(
                DispatchUtility.InvokeMember<IDispatch>(this._iPrinterSystem, _dispPorts));
        }

        public string Add(string printerName, string portName, bool directAccess = false)
        {
            return DispatchUtility.InvokeMember<string>(
                this._iPrinterSystem, _dispAdd, new object[] { printerName, portName, directAccess });
        }

        public void Remove(string printerName)
        {
            DispatchUtility.InvokeMember(this._iPrinterSystem, _dispRemove, new object[] { printerName });
        }

        public void ChangePort(string printerName, string portName, bool directAccess = false)
        {
            DispatchUtility.InvokeMember(
                this._iPrinterSystem, _dispChangePort, new object[] { printerName, portName, directAccess });
        }

        public void Rename(string oldName, string newName)
        {
            DispatchUtility.InvokeMember(this._iPrinterSystem, _dispRename, new object[] { oldName, newName });
        }

        public string[] GetTcpIpPorts()
        {
            return DispatchUtility.StringsToArray(
                DispatchUtility.InvokeMember<IDispatch>(this._iPrinterSystem, _dispGetTcpIpPorts));
        }

        /// <summary>
        /// Each string is boxed into an object array, so the list crosses as an array of variants
        /// rather than as a typed string array.
        /// </summary>
        public void SetTcpIpPorts(string[] ports)
        {
            DispatchUtility.InvokeMember(
                this._iPrinterSystem, _dispSetTcpIpPorts, new object[] { ports.Select(x => (object)x).ToArray() });
        }

        public string[] GetCloudPorts()
        {
            return DispatchUtility.StringsToArray(
                DispatchUtility.InvokeMember<IDispatch>(this._iPrinterSystem, _dispGetCloudPorts));
        }

        public PrintersLicenseInformation GetPrintersLicenseInformation(int timeout = 500)
        {
            // Slot 0 is wrapped in a VariantWrapper so that it is sent by reference. The code
            // expects the call to leave a two-dimensional object table there and reads it back
            // from pars[0].
            var pars = new object[] { new VariantWrapper(new object()), timeout };
            short nRes = DispatchUtility.InvokeMember<short>(
                this._iPrinterSystem, _dispLicensedPrinters, pars);

            if (nRes != 0)  // other that S_OK
                return PrintersLicenseInformation.EmptyInfo;

            // If anything other than an object[,] is left in slot 0, an empty result is returned
            // instead of failing.
            var results = pars[0] as object[,];
            if (results == null)
                return PrintersLicenseInformation.EmptyInfo;

            var printers = new List<PrinterLicenseInfo>();
            // Rows before 6 are not treated as printers. Each later row supplies three strings in
            // columns 0 to 2 and an optional client table in column 3.
            for (int i = 6; i < results.GetLength(0); i++)
            {
                // Stays empty when column 3 holds no table, so a printer with no clients still
                // gets an array and never null.
                var clients = new PrinterLicenseClient[] { };
                if (results.GetValue(i, 3) is object[,])
                {
                    object[,] rawClients = results.GetValue(i, 3) as object[,];
                    Array.Resize(ref clients, rawClients.GetLength(0));

                    // Columns 6 and 7 are read only when the client table is wide enough. With 7
                    // columns the upper bound is 6, so the flag is read and the time falls back to
                    // the base date. With 8 columns, column 7 is taken as seconds, so 3600 gives
                    // one hour past the base. The cast needs a boxed long in that cell.
                    for (int j = 0; j < clients.Length; j++)
                        clients[j] = new PrinterLicenseClient(
                            (string)rawClients.GetValue(j, 0),
                            (string)rawClients.GetValue(j, 1),
                            (string)rawClients.GetValue(j, 2),
                            (string)rawClients.GetValue(j, 3),
                            (string)rawClients.GetValue(j, 4),
                            Convert.ToBoolean(rawClients.GetValue(j, 5)),
                            rawClients.GetUpperBound(1) >= 6
                                ? Convert.ToBoolean(rawClients.GetValue(j, 6))
                                : false,
                            rawClients.GetUpperBound(1) >= 7
                                ? new System.DateTime(1970, 1, 1).AddSeconds((long)rawClients.GetValue(j, 7))
                                : new System.DateTime(1970, 1, 1));
                }

                PrinterLicenseInfo p = new PrinterLicenseInfo(
                    (string)results.GetValue(i, 0),
                    (string)results.GetValue(i, 1),
                    (string)results.GetValue(i, 2),
                    clients);

                printers.Add(p);
            }

            // The two header values come from column 0 of rows 0 and 5. Convert accepts any
            // numeric or boolean variant there.
            return new PrintersLicenseInformation(
                Convert.ToInt32(results.GetValue(0, 0)),
                Convert.ToBoolean(results.GetValue(5, 0)),
                printers.ToArray());
        }

        public LicenseOperationResult SetPrinterLicensePermanent(string stringLockLicense, bool isPermanent)
        {
            // The short status is cast straight to the enum, so an unknown code becomes an unnamed
            // enum value rather than an error.
            var result = DispatchUtility.InvokeMember<short>(
                this._iPrinterSystem, _dispSetPrinterLicensePermanent, new object[] { stringLockLicense, isPermanent });
            return (LicenseOperationResult)result;
        }

        public LicenseOperationResult UsePrinterLicense(string printerName, out string lockLicense)
        {
            // Assigned first because an out parameter must be set on every path. The empty value
            // is kept when the call does not return S_OK.
            lockLicense = string.Empty;

            var pars = new object[] { printerName, Marshal.IsComObject(this._iPrinterSystem) ? lockLicense : new VariantWrapper(lockLicense) };
            // Called by name through reflection rather than by dispatch ID. The ParameterModifier
            // marks argument 1 as by-reference, so the server's lock string comes back in pars[1].
            // Reflection finds the name only on a COM object; any other IDispatch is called by name.
            short nRes = Marshal.IsComObject(this._iPrinterSystem) ? (short)this._iPrinterSystem.GetType().InvokeMember(
                "UseLicensePrinter", System.Reflection.BindingFlags.InvokeMethod, null,
                this._iPrinterSystem, pars,
                new System.Reflection.ParameterModifier[] { new System.Reflection.ParameterModifier(2) { [1] = true } }, null, null)
                : DispatchUtility.InvokeMember<short>(this._iPrinterSystem, "UseLicensePrinter", pars);

            if (nRes == 0)  // S_OK
                lockLicense = pars[1].ToString();

            return (LicenseOperationResult)nRes;
        }

        public LicenseOperationResult FreePrinterLicense(string lockLicense, bool bForce)
        {
            return (LicenseOperationResult)DispatchUtility.InvokeMember<short>(
                this._iPrinterSystem, _dispFreeLicensePrinter, new object[] { lockLicense, bForce });
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// The explicit interface implementation routes disposal through the interface into the
        /// same internal path.
        /// </summary>
        void IDisposableDispatcher.Dispose()
        {
            this.Dispose();
        }

        internal void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool bDisposing)
        {
            if (this.IsDisposed) return;      // called twice

            if (this._iPrinterSystem != null)
            {
                // Releases this wrapper's reference on the COM object. Clearing the field
                // afterwards stops any later use of the released object.
                if (Marshal.IsComObject(this._iPrinterSystem)) Marshal.ReleaseComObject(this._iPrinterSystem);
                this._iPrinterSystem = null;
            }
            this.IsDisposed = true;
        }
        #endregion
    }
}
