/*
 * Keeps one managed wrapper per automation object in a list, matched by reference to the wrapper's
 * Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex.Helpers.Dispatch
{
	internal static class DispatchCollectionHelper
	{
		/// <summary>
		/// Returns false for a null dispatch, a null list, or no match. Otherwise it removes the
		/// first wrapper for that dispatch, disposes it when asked and it supports disposal, and
		/// returns true.
		/// </summary>
		internal static bool RemoveByDispatch<T>(this IDispatchCollection<T> dispCollection, List<T> collection, IDispatch disp, bool bDispose = true) where T : IDispatcher
		{
			if (disp != null)
			{
				if (collection == null)
				{
					return false;
				}
				lock (collection)
				{
					T val = collection.FirstOrDefault((T d) => d.Dispatcher == disp);
					if (val != null)
					{
						collection.Remove(val);
						if (bDispose)
						{
							(val as IDisposableDispatcher)?.Dispose();
						}
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the cached wrapper for the dispatch, or builds one with the constructor and
		/// caches it. The lock makes lookup and insertion one step, so two threads never create two
		/// wrappers for the same object. Null inputs give default(T).
		/// </summary>
		internal static T ResolveByDispatch<T>(this IDispatchCollection<T> dispCollection, List<T> collection, IDispatch disp, Func<T> constructor) where T : IDispatcher
		{
			if (disp == null || collection == null)
			{
				return default(T);
			}
			if (constructor == null)
			{
				return default(T);
			}
			T val = default(T);
			lock (collection)
			{
				val = collection.FirstOrDefault((T d) => d.Dispatcher == disp);
				if (val == null)
				{
					val = constructor();
					collection.Add(val);
				}
			}
			return val;
		}
	}
}
