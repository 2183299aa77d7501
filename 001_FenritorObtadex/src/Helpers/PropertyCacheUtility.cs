/*
 * Reads a cached property value and, when the cache is empty, runs the validation action once and
 * reads the cache again.
 */
using System;

namespace Fenritor.Obtadex.Helpers;

public static class PropertyCacheUtility
{
	public static bool IsCaching => true;

	/// <summary>
	/// If the cache is still empty after validation, Value throws InvalidOperationException.
	/// </summary>
	public static T GetValue<T>(Action actValidateCache, Func<T> funcGetRawValue, Func<T?> funcGetCachedValue) where T : struct
	{
		T? val = funcGetCachedValue();
		if (!val.HasValue)
		{
			actValidateCache();
			val = funcGetCachedValue();
		}
		return val.Value;
	}

	/// <summary>
	/// Unlike the struct overload, this one returns null when validation leaves the cache empty.
	/// </summary>
	public static T GetValue<T>(Action actValidateCache, Func<T> funcGetRawValue, Func<T> funcGetCachedValue) where T : class
	{
		T val = funcGetCachedValue();
		if (val == null)
		{
			actValidateCache();
			val = funcGetCachedValue();
		}
		return val;
	}
}
