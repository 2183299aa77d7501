/*
 * Calls members of COM automation objects through the raw IDispatch interface. The name-based
 * overloads first resolve the member's dispatch id. Every get, put and method call then goes
 * through one private InvokeMember. It packs the arguments into native variants, calls Invoke,
 * turns a failing HRESULT into an ArgumentException, copies by-reference results back, and frees
 * all native memory. Any exception on that path is stored in ApplicationStatus and announced
 * through its crash event before it is rethrown. StringsToArray builds on these calls to copy an
 * automation string collection into an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using DISPPARAMS = System.Runtime.InteropServices.ComTypes.DISPPARAMS;
using EXCEPINFO = System.Runtime.InteropServices.ComTypes.EXCEPINFO;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex.Helpers;

public static class DispatchUtility
{
	/// <summary>
	/// Native variant layout: a type word, three reserved words, then a data pointer. It is used to
	/// build a by-reference argument whose pData points at a second variant.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct tagVariant
	{
		public ushort vt;

		public ushort wReserved1;

		public ushort wReserved2;

		public ushort wReserved3;

		public nint pData;

		public nint UnusedData;
	}

	/// <summary>
	/// HRESULTs whose names are appended to error messages. Any other code maps to Unknown and adds
	/// nothing to the message.
	/// </summary>
	public enum CommonErrors
	{
		Ok = 0,
		UnknownName = -2147352570,
		Unknown = -2147286787
	}

	public enum InvokeFlags : ushort
	{
		DISPATCH_METHOD = 1,
		DISPATCH_PROPERTYGET = 2,
		DISPATCH_PROPERTYPUT = 4
	}

	private const int LOCALE_SYSTEM_DEFAULT = 2048;

	private static readonly int SizeOfNativeVariant;

	[DllImport("oleaut32.dll", EntryPoint = "VariantInit", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	private static extern void VariantInit(nint pvarg);

	[DllImport("oleaut32.dll", EntryPoint = "VariantClear", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	private static extern int VariantClear(nint pvarg);

	static DispatchUtility()
	{
		// The stride between argument variants in native memory: 16 bytes in a 32-bit process and
		// 24 in a 64-bit one. A wrong size would misplace every argument after the first.
		SizeOfNativeVariant = ((!Environment.Is64BitProcess) ? 16 : 24);
	}

	public static void InvokeMember(this IDispatch source, int dispId, params object[] args)
	{
		source.InvokeMember<object>(dispId, args);
	}

	/// <summary>
	/// Each name-based call looks the id up again. An unknown name throws before anything is
	/// invoked.
	/// </summary>
	public static void InvokeMember(this IDispatch source, string name, params object[] args)
	{
		RequireReference(name, "name");
		source.GetDispId(name, out var dispId);
		source.InvokeMember<object>(dispId, args);
	}

	public static T InvokeMember<T>(this IDispatch source, string name, params object[] args)
	{
		RequireReference(name, "name");
		source.GetDispId(name, out var dispId);
		return source.InvokeMember<T>(dispId, args);
	}

	public static T GetProperty<T>(this IDispatch source, int dispId, params object[] args)
	{
		return (T)InvokeMember(source, InvokeFlags.DISPATCH_PROPERTYGET, dispId, args);
	}

	public static T GetProperty<T>(this IDispatch source, string name, params object[] args)
	{
		RequireReference(name, "name");
		source.GetDispId(name, out var dispId);
		return (T)InvokeMember(source, InvokeFlags.DISPATCH_PROPERTYGET, dispId, args);
	}

	public static void SetProperty(this IDispatch source, int dispId, params object[] args)
	{
		InvokeMember(source, InvokeFlags.DISPATCH_PROPERTYPUT, dispId, args);
	}

	public static void SetProperty(this IDispatch source, string name, params object[] args)
	{
		RequireReference(name, "name");
		source.GetDispId(name, out var dispId);
		InvokeMember(source, InvokeFlags.DISPATCH_PROPERTYPUT, dispId, args);
	}

	public static T InvokeMember<T>(this IDispatch source, int dispId, params object[] args)
	{
		return (T)InvokeMember(source, InvokeFlags.DISPATCH_METHOD, dispId, args);
	}

	/// <summary>
	/// The flags choose between method call, property get and property put. The result is returned
	/// as an object for the public overloads to cast.
	/// </summary>
	private static object InvokeMember(IDispatch source, InvokeFlags invokeFlags, int dispId, params object[] args)
	{
		List<nint> allocations = new List<nint>();
		List<nint> variantPtrs = new List<nint>();
		List<nint> byRefValuePtrs = new List<nint>();
		DISPPARAMS pDispParams = default(DISPPARAMS);
		// A property put must carry its value as a named argument with id -3, so one named-id slot
		// is allocated and counted.
		if (invokeFlags == InvokeFlags.DISPATCH_PROPERTYPUT)
		{
			if (args == null || args.Length < 1)
			{
				throw new ArgumentException("At least one argument must be specified for DISPATCH_PROPERTYPUT");
			}
			nint namedArgsPtr = Marshal.AllocCoTaskMem(8);
			Marshal.WriteInt64(namedArgsPtr, -3L);
			allocations.Add(namedArgsPtr);
			pDispParams.rgdispidNamedArgs = namedArgsPtr;
			pDispParams.cNamedArgs = 1;
		}
		if (args != null && args.Length != 0)
		{
			// Arguments are stored last-first, as IDispatch expects. For args (a, b), slot 0 holds
			// b and slot 1 holds a.
			nint argsPtr = Marshal.AllocCoTaskMem(SizeOfNativeVariant * args.Length);
			allocations.Add(argsPtr);
			for (int i = 0; i < args.Length; i++)
			{
				nint ptr = IntPtr.Add(argsPtr, SizeOfNativeVariant * i);
				object obj = args[args.Length - 1 - i];
				// A VariantWrapper argument becomes a by-reference variant pointing at a separate
				// allocation that holds the wrapped value, so the member can write a new value
				// into it.
				if (obj is VariantWrapper variantWrapper)
				{
					tagVariant byRefVariant = new tagVariant
					{
						vt = 16396,
						pData = Marshal.AllocCoTaskMem(SizeOfNativeVariant)
					};
					allocations.Add(byRefVariant.pData);
					byRefValuePtrs.Add(byRefVariant.pData);
					Marshal.GetNativeVariantForObject(variantWrapper.WrappedObject, byRefVariant.pData);
					Marshal.StructureToPtr(byRefVariant, ptr, fDeleteOld: false);
				}
				else
				{
					Marshal.GetNativeVariantForObject(obj, ptr);
				}
				// Each slot is remembered so it can be read back after the call and cleared in
				// finally.
				variantPtrs.Add(ptr);
			}
			pDispParams.cArgs = args.Length;
			pDispParams.rgvarg = argsPtr;
		}
		try
		{
			Guid riid = Guid.Empty;
			EXCEPINFO pExcepInfo = default(EXCEPINFO);
			uint pArgErr;
			object pVarResult;
			int hr = source.Invoke(dispId, ref riid, LOCALE_SYSTEM_DEFAULT, (ushort)invokeFlags, ref pDispParams, out pVarResult, ref pExcepInfo, out pArgErr);
			if (hr != 0)
			{
				string message = "Failing attempting to invoke method with DispId " + dispId + ": ";
				// A missing or blank description from the callee becomes "Unspecified error".
				if ((pExcepInfo.bstrDescription ?? "").Trim() == "")
				{
					message += "Unspecified error";
				}
				else
				{
					message += pExcepInfo.bstrDescription;
				}
				CommonErrors errorMessageForHResult = GetErrorMessageForHResult(hr);
				if (errorMessageForHResult != CommonErrors.Unknown)
				{
					message = message + " [" + errorMessageForHResult.ToString() + "]";
				}
				throw new ArgumentException(message);
			}
			// A slot index is the reverse of its argument index (slot len-1-j holds args[j]). Each
			// wrapped argument is therefore replaced in the caller's array with the value read
			// back from its own slot.
			for (int j = args.Length - 1; j >= 0; j--)
			{
				if (args[j] is VariantWrapper)
				{
					args[j] = Marshal.GetObjectForNativeVariant(variantPtrs[args.Length - 1 - j]);
				}
			}
			return pVarResult;
		}
		catch (Exception lastException)
		{
			// Every failure goes here, including the ArgumentException built above, so each failed
			// call raises ApplicationCrashed before the exception reaches the caller.
			ApplicationStatus.LastException = lastException;
			ApplicationStatus.InvokeApplicationCrash();
			throw lastException;
		}
		finally
		{
			// Runs on success and failure alike. Variants, and the values that by-reference variants
			// point at, are cleared first to release the strings and objects they hold, and only then
			// is their memory freed; freeing first would leak those contents.
			foreach (nint item in variantPtrs.Concat(byRefValuePtrs))
			{
				VariantClear(item);
			}
			foreach (nint allocation in allocations)
			{
				Marshal.FreeCoTaskMem(allocation);
			}
		}
	}

	/// <summary>
	/// Resolves one member name with locale 2048. It returns true on success; any nonzero HRESULT
	/// returns false when throwIfNotFound is false, and otherwise throws an ArgumentException naming
	/// the member.
	/// </summary>
	public static bool GetDispId(this IDispatch source, string name, out int dispId, bool throwIfNotFound = true)
	{
		RequireReference(name, "name");
		Guid riid = Guid.Empty;
		int hr = source.GetDispId(ref riid, ref name, 1, LOCALE_SYSTEM_DEFAULT, out dispId);
		if (hr != 0)
		{
			if (!throwIfNotFound)
			{
				return false;
			}
			string message = "Invalid member \"" + name + "\"";
			CommonErrors errorMessageForHResult = GetErrorMessageForHResult(hr);
			if (errorMessageForHResult != CommonErrors.Unknown)
			{
				message = message + " [" + errorMessageForHResult.ToString() + "]";
			}
			throw new ArgumentException(message);
		}
		return true;
	}

	private static CommonErrors GetErrorMessageForHResult(int hrRet)
	{
		// Only HRESULTs listed in CommonErrors keep their own name; every other value collapses to
		// Unknown.
		if (Enum.IsDefined(typeof(CommonErrors), hrRet))
		{
			return (CommonErrors)hrRet;
		}
		return CommonErrors.Unknown;
	}

	private static void RequireReference<T>(T value, string name) where T : class
	{
		if (value == null)
		{
			throw new ArgumentNullException(name);
		}
	}

	/// <summary>
	/// Copies an automation string collection into a zero-based array by reading Count as a short
	/// and calling Item with 1-based indices. A Count of 3 reads Item(1), Item(2) and Item(3). A
	/// null collection or any exception gives an empty array.
	/// </summary>
	public static string[] StringsToArray(this IDispatch iStrings)
	{
		if (iStrings == null)
		{
			return new string[0];
		}
		try
		{
			if (iStrings.GetDispId("Item", out var dispId, throwIfNotFound: false))
			{
				string[] array = new string[iStrings.GetProperty<short>("Count", Array.Empty<object>())];
				for (int i = 0; i < array.Length; i++)
				{
					array[i] = iStrings.InvokeMember<string>(dispId, i + 1);
				}
				return array;
			}
		}
		catch
		{
		}
		return new string[0];
	}
}
