/*
 * Printer setup management: lists families, models, printers, ports and TCP/IP or cloud ports;
 * adds, removes and renames printers or changes their port; handles printer licence information;
 * and returns one printer's details as a two-dimensional string array.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IPrinterSystem
    {
        string DefaultPrinter { get; }
        string[] Families();
        string[] Models(string family = "");
        string[] Printers(KindOfPrinters kindOfPrinter = KindOfPrinters.InternalPrinters);
        String[] Ports();
        string Add(string strPrinterName, string strPortName, bool bDirectAccess = false);
        void Remove(string strPrinterName);
        void Rename(string strPrinterName, string strNewPrinterName);
        void ChangePort(string strPrinterName, string strPortName, bool bDirectAccess = false);
        string[] GetTcpIpPorts();
        void SetTcpIpPorts(string[] portNames);
        string[] GetCloudPorts();
        /// <summary>
        /// The timeout argument defaults to 500.
        /// </summary>
        PrintersLicenseInformation GetPrintersLicenseInformation(int timeout = 500);
        LicenseOperationResult SetPrinterLicensePermanent(string stringLockLicense, bool isPermanent);
        string[,] PrinterInfos(string strPrinterName);
    }
}
