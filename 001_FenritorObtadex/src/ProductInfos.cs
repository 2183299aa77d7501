using System;
using System.Runtime.InteropServices;

using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
	public class ProductInfos : IProductInfos, IDisposableDispatcher
	{
		#region CTORs_DTOR

		internal ProductInfos(IDispatch obj)
		{
			_iProductInfos = obj;
		}

		#endregion


		#region IProductInfos Members

		/// <summary>
		/// Licensing mode/type
		/// </summary>
		public enumLicenseType LicenseType
		{
			get
			{
				return (enumLicenseType)DispatchUtility.GetProperty<int>(this._iProductInfos, _dispLicenseType);
			}
		}

		/// <summary>
		/// Returns current status of license
		/// </summary>
		public enumLicenseStatus LicenseStatus
		{
			get
			{
				return (enumLicenseStatus)DispatchUtility.GetProperty<int>(_iProductInfos, _dispLicenseStatus);
			}
		}

		/// <summary>
		/// Returns license id
		/// </summary>
		public string LicenseID
		{
			get
			{
				return DispatchUtility.GetProperty<string>(_iProductInfos, _dispLicenseID);
			}
		}

		/// <summary>
		/// Returns license category
		/// </summary>
		public enumTypeCategories Category
		{
			get
			{
				return (enumTypeCategories)DispatchUtility.GetProperty<int>(_iProductInfos, _dispCategory);
			}
		}

		/// <summary>
		/// Returns OEM id
		/// </summary>
		public int OEM
		{
			get
			{
				return DispatchUtility.GetProperty<int>(_iProductInfos, _dispOEM);
			}
		}

		/// <summary>
		/// Returns license version
		/// </summary>
		public int Version
		{
			get
			{
				return DispatchUtility.GetProperty<int>(_iProductInfos, _dispVersion);
			}
		}

		/// <summary>
		/// Returns license reference
		/// </summary>
		public int Reference
		{
			get
			{
				return DispatchUtility.GetProperty<int>(_iProductInfos, _dispReference);
			}
		}

		/// <summary>
		/// Returns the license locale
		/// </summary>
		public enumLocale Locale
		{
			get
			{
				return (enumLocale)DispatchUtility.GetProperty<int>(_iProductInfos, _dispLocale);
			}
		}

		/// <summary>
		/// Returns number of devices allowed by license
		/// </summary>
		public int MaxDevices
		{
			get
			{
				return DispatchUtility.GetProperty<int>(_iProductInfos, _dispMaxdevices);
			}
		}

		/// <summary>
		/// Returns the maximum users allowed in network environment
		/// </summary>
		public int MaxUsers
		{
			get
			{
				return DispatchUtility.GetProperty<int>(_iProductInfos, _dispMaxUsers);
			}
		}

		/// <summary>
		/// Returns days left before licence will expire
		/// </summary>
		public int DaysLeft
		{
			get
			{
				return DispatchUtility.GetProperty<int>(_iProductInfos, _dispDaysLeft);
			}
		}

		/// <summary>
		/// Returns the license serial number
		/// </summary>
		public string GetSerialNumber
		{
			get
			{
				return DispatchUtility.GetProperty<string>(_iProductInfos, _dispSerialNumber);
			}
		}

		/// <summary>
		/// Returns if the license key is valid for the tool at given tool position
		/// </summary>
		/// <param name="nToolID">ID of the tool</param>
		/// <returns>true or false</returns>
		public bool IsActiveTool(int nToolID)
		{
			return DispatchUtility.InvokeMember<bool>(_iProductInfos, _dispIsActiveTool, nToolID);
		}

		/// <summary>
		/// Returns if the license key is led flagged as true for a specific restriction
		/// </summary>
		/// <param name="nFlag">Flag of type enumFlagsProducts</param>
		/// <returns>true or false</returns>
		public bool HasRestriction(enumFlagsProducts nFlag)
		{
			return DispatchUtility.InvokeMember<bool>(_iProductInfos, _dispHasRestriction, (int)nFlag);
		}

		/// <summary>
		/// Returns if the license key is led flagged as true for a specific restriction
		/// </summary>
		/// <param name="nFlag">Flag of type enumFlagsProducts</param>
		/// <returns>true or false</returns>
		public bool HasUserRestriction(enumFlagsProducts nFlag)
		{
			return DispatchUtility.InvokeMember<bool>(_iProductInfos, _dispHasUserRestriction, (int)nFlag);
		}

		/// <summary>
		/// Returns the information about how the license key allows a product to be extended.
		/// </summary>
		/// <returns>Returns an enumExtensionTypes setting</returns>
		public int GetExtention()
		{
			return DispatchUtility.InvokeMember<int>(_iProductInfos, _dispGetExtention);
		}


		public bool CustomSetPassWord(int pass1, int pass2, int newPass1, int newPass2)
		{
			return DispatchUtility.InvokeMember<bool>(_iProductInfos, _dispCustomsetPassWord, pass1, pass2, newPass1, newPass2);
		}

		public bool CustomReadData(int pass1, int pass2, ref int pd1, ref int pd2, ref int pd3, ref int pd4)
		{
			var args = new object[] { pass1, pass2, new VariantWrapper(pd1), new VariantWrapper(pd2), new VariantWrapper(pd3), new VariantWrapper(pd4) };
			var ret = DispatchUtility.InvokeMember<bool>(_iProductInfos, _dispCustomReadData, args);
			pd1 = (int)args[2];
			pd2 = (int)args[3];
			pd3 = (int)args[4];
			pd4 = (int)args[5];
			return ret;
		}

		public bool CustomWriteData(int pass1, int pass2, int d1, int d2, int d3, int d4)
		{
			return DispatchUtility.InvokeMember<bool>(_iProductInfos, _dispCustomWriteData, pass1, pass2, d1, d2, d3, d4);
		}

		#endregion

		#region IDisposableDispatcher

		public bool IsDisposed { get; private set; }

		public IDispatch Dispatcher
		{
			get
			{
				return this._iProductInfos;
			}
		}

		void IDisposableDispatcher.Dispose()
		{
			this.Dispose();
		}

		#endregion



		#region internal methods

		internal void Dispose()
		{
			if (this.IsDisposed)
				return;

			if (this._iProductInfos != null)
			{
				if (Marshal.IsComObject(this._iProductInfos)) Marshal.ReleaseComObject(this._iProductInfos);
				this._iProductInfos = null;
			}

			IsDisposed = true;
		}

		#endregion


		#region member variables

		private static int _dispLicenseType = 1;
		private static int _dispLicenseStatus = 2;
		private static int _dispLicenseID = 3;
		private static int _dispCategory = 4;
		private static int _dispOEM = 5;
		private static int _dispVersion = 6;
		private static int _dispReference = 7;
		private static int _dispLocale = 8;
		private static int _dispMaxdevices = 9;
		private static int _dispMaxUsers = 10;
		private static int _dispIsActiveTool = 11;
		private static int _dispHasRestriction = 257;
		private static int _dispHasUserRestriction = 258;
		private static int _dispGetExtention = 259;
		private static int _dispDaysLeft = 260;
		private static int _dispSerialNumber = 261;
		private static int _dispCustomsetPassWord = 262;
		private static int _dispCustomReadData = 263;
		private static int _dispCustomWriteData = 264;
		private static int _dispIsWinOnly = 265;
		private static int _dispIsThtOnly = 266;
		private static int _dispActiveProg = 267;
		private static int _dispActiveUserRights = 268;
		private static int _dispIsTrialKey = 269;
		private static int _dispIsEval = 270;
		private static int _dispIsDemo = 271;
		private static int _dispIsValidCountry = 272;
		private static int _dispIsRental = 273;
		private static int _dispLicenseError = 274;
		private static int _dispKeyPort = 275;
		private static int _dispIsPlatinum = 276;
		private static int _dispIsOnline = 277;
		private static int _dispStatusText = 278;
		private static int _dispVirtualEnvironment = 280;
		private static int _dispDeactivationCount = 281;
		private static int _dispLicenseInfoOlderThan = 282;
		private static int _dispLicenseInfoFromServer = 283;
		private static int _dispForceReadLicense = 284;
		private static int _dispIsProductConfigFeatureAvailable = 285;
		private static int _dispGetProductConfigButtonTitle = 286;
		private static int _dispGetProductConfigButtonDescription = 287;
		private static int _dispProductConfigPerformFeatureAction = 288;
		private static int _dispGetSDPLicenseName = 289;
		private static int _dispGetSDPLicenseDescription = 290;
		private static int _dispGetNetTolerance = 291;
		private static int _dispIsReleaseNetSlot = 292;
		private static int _dispSetReleaseNetSlot = 293;

		private IDispatch _iProductInfos;

		#endregion
	}
}
