/*
 * Read-only records describing printer licence usage. Each PrinterLicenseClient records one
 * computer and user that used a licensed printer. PrinterLicenseInfo groups those clients under
 * one printer and derives its summary values from them. PrintersLicenseInformation adds an overall
 * status and an offline flag to the printer list.
 */
using System;
using System.Linq;

namespace Fenritor.Obtadex.Interfaces
{
	public class PrinterLicenseClient
	{
		public string ComputerName { get; }
		public string UserName { get; }
		public string ResourceName { get; }
		public bool IsCurrentClient { get; }
		public bool IsPermanent { get; }
		public System.DateTime TimeLastUsed { get; }

		internal PrinterLicenseClient(string computerName,string installationID, string userName,string resourceUrl, string resourceName, bool isCurrentClient, bool isPermanent,System.DateTime timeLastUsed)
		{
			ComputerName = computerName;
			UserName = userName;
			ResourceName = resourceName;
			IsCurrentClient = isCurrentClient;
			IsPermanent = isPermanent;
			TimeLastUsed = timeLastUsed;
		}
	}

	public class PrinterLicenseInfo
	{
		public string ResourceName { get; }
		public string LicenseLock { get; }
		/// <summary>
		/// Joins every client's user name with a comma and a space, so two clients give "a, b" and
		/// an empty array gives an empty string.
		/// </summary>
		public string Users => string.Join(", ", Сlients.Select(x=>x.UserName));
		public PrinterLicenseClient[] Сlients { get;  }
		/// <summary>
		/// True as soon as any single client holds a permanent licence.
		/// </summary>
		public bool IsPermanent => Сlients.Any(c => c.IsPermanent);
		/// <summary>
		/// Takes the earliest time across the clients. Min on an empty array throws
		/// InvalidOperationException, so reading this property needs at least one client.
		/// </summary>
		public System.DateTime TimeLastUsed => Сlients.Min(c=> c.TimeLastUsed);

		internal PrinterLicenseInfo(string resourceUrl,string resourceName,string licenseLock,PrinterLicenseClient[] clients)
		{
			ResourceName = resourceName;
			LicenseLock = licenseLock;
			Сlients = clients;
		}
	}

	public class PrintersLicenseInformation
	{
		public int LicenseStatus { get; }
		public bool IsOffline { get; }
		public PrinterLicenseInfo[] Printers { get; }

		/// <summary>
		/// Shared placeholder with status -1, online, and no printers. Callers get an empty list
		/// from it rather than null.
		/// </summary>
		internal static readonly PrintersLicenseInformation EmptyInfo = new PrintersLicenseInformation(-1, false, Array.Empty<PrinterLicenseInfo>());

		internal PrintersLicenseInformation(int licenseStatus, bool isOffline, PrinterLicenseInfo[] printers)
		{
			LicenseStatus = licenseStatus;
			IsOffline = isOffline;
			Printers = printers;
		}
	}
}
