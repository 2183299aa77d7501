/*
 * Base class for automation collections of data sources. Count, item lookup, Add and Remove call
 * the collection's dispatch ids. Returned objects go through ResolveByDispatch, which reuses a
 * cached wrapper for the same dispatch or asks the derived class to create one. Removal deletes
 * the item in the application first, then drops and disposes its wrapper. Dispose tears down every
 * cached wrapper before releasing the collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex.Collections;

public abstract class DataSourceCollection<T> : IObjectCollection<T>, IEnumerable<T>, IEnumerable, IDispatchCollection<T>, IDisposableDispatcher, IDispatcher where T : IDispatcher
{
	/// <summary>
	/// The dispatch ids below are read at every call, so a derived constructor that reassigns them
	/// changes every member that uses them.
	/// </summary>
	protected internal int _dispCount = 1;

	protected internal int _dispItem = 4;

	protected internal int _dispAdd = 5;

	protected internal int _dispRemove = 6;

	protected IDispatch _iDispCollection;

	/// <summary>
	/// Cache of wrappers handed out so far. It is also the lock object for lookups and removals.
	/// </summary>
	protected List<T> _dataSourceList = new List<T>();

	/// <summary>
	/// Read as a short and widened to int.
	/// </summary>
	public virtual int Count => Convert.ToInt32(Helpers.DispatchUtility.GetProperty<short>(_iDispCollection, _dispCount));

	public IDispatch Dispatcher => _iDispCollection;

	public bool IsDisposed { get; protected set; }

	/// <summary>
	/// Looks the item up by name and returns default(T) when the application returns no object.
	/// </summary>
	public T this[string name]
	{
		get
		{
			IDispatch dispatch = Helpers.DispatchUtility.InvokeMember<IDispatch>(_iDispCollection, _dispItem, name);
			if (dispatch == null)
			{
				return default(T);
			}
			return ResolveByDispatch(dispatch);
		}
	}

	public T this[int index]
	{
		get
		{
			// Converts a zero-based index to the collection's 1-based index, so index 0 asks for
			// item 1. Out-of-range indexes return default(T) instead of throwing, and each check
			// reads Count from the application.
			if (index < 0 || index >= Count)
			{
				return default(T);
			}
			IDispatch dispatch = Helpers.DispatchUtility.InvokeMember<IDispatch>(_iDispCollection, _dispItem, index + 1);
			if (dispatch == null)
			{
				return default(T);
			}
			return ResolveByDispatch(dispatch);
		}
	}

	protected internal DataSourceCollection(IDispatch obj)
	{
		_iDispCollection = obj;
	}

	/// <summary>
	/// The new item's dispatch is wrapped and cached like any looked-up item.
	/// </summary>
	public virtual T Add(string name = "")
	{
		return ResolveByDispatch(Helpers.DispatchUtility.InvokeMember<IDispatch>(_iDispCollection, _dispAdd, name));
	}

	public virtual void Remove(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			return;
		}
		// The item is fetched first because its dispatch is what identifies the cached wrapper.
		// Without it, the wrapper would stay in the cache after the item is removed.
		IDispatch dispatch = Helpers.DispatchUtility.InvokeMember<IDispatch>(_iDispCollection, _dispItem, name);
		if (dispatch != null)
		{
			Helpers.DispatchUtility.InvokeMember(_iDispCollection, _dispRemove, name);
			RemoveByDispatch(dispatch);
		}
	}

	public virtual void Remove(int index)
	{
		if (index < 0 || index >= Count)
		{
			return;
		}
		IDispatch dispatch = Helpers.DispatchUtility.InvokeMember<IDispatch>(_iDispCollection, _dispItem, index + 1);
		if (dispatch != null)
		{
			Helpers.DispatchUtility.InvokeMember(_iDispCollection, _dispRemove, index + 1);
			RemoveByDispatch(dispatch);
		}
	}

	void IDisposableDispatcher.Dispose()
	{
		Dispose();
	}

	/// <summary>
	/// Repeated calls do nothing. Cached wrappers are disposed before the COM collection is
	/// released and the field set to null.
	/// </summary>
	internal virtual void Dispose()
	{
		if (IsDisposed)
		{
			return;
		}
		foreach (T dataSource in _dataSourceList)
		{
			(dataSource as IDisposableDispatcher)?.Dispose();
		}
		_dataSourceList.Clear();
		if (_iDispCollection != null)
		{
			if (Marshal.IsComObject(_iDispCollection)) Marshal.ReleaseComObject(_iDispCollection);
			_iDispCollection = null;
		}
		IsDisposed = true;
	}

	public IEnumerator<T> GetEnumerator()
	{
		// Count is read once at the start. If items are removed during the loop, the later indexes
		// fall out of range and yield default(T).
		int count = Count;
		for (int i = 0; i < count; i++)
		{
			yield return this[i];
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		int count = Count;
		for (int i = 0; i < count; i++)
		{
			yield return this[i];
		}
	}

	T IDispatchCollection<T>.ResolveByDispatch(IDispatch disp)
	{
		return ResolveByDispatch(disp);
	}

	/// <summary>
	/// CreateNewDataSource runs only when no cached wrapper holds the same dispatch reference.
	/// </summary>
	internal T ResolveByDispatch(IDispatch disp)
	{
		return DispatchCollectionHelper.ResolveByDispatch(this, _dataSourceList, disp, () => CreateNewDataSource(disp));
	}

	void IDispatchCollection<T>.RemoveByDispatch(IDispatch disp, bool bDispose)
	{
		RemoveByDispatch(disp, bDispose);
	}

	internal void RemoveByDispatch(IDispatch disp, bool bDispose = true)
	{
		DispatchCollectionHelper.RemoveByDispatch(this, _dataSourceList, disp, bDispose);
	}

	/// <summary>
	/// Builds the wrapper for one item the first time its dispatch is seen.
	/// </summary>
	protected abstract T CreateNewDataSource(IDispatch disp);
}
