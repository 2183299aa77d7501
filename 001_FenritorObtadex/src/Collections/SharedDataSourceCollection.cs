/*
 * Data source collection that uses a second set of dispatch ids and adds members to show a dialog,
 * refresh and write the collection.
 */
using System;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex.Collections;

public abstract class SharedDataSourceCollection<T> : DataSourceCollection<T> where T : IDispatcher
{
	protected internal int _dispShowDialog = 262;

	protected internal int _dispRefresh = 263;

	protected internal int _dispWrite = 264;

	/// <summary>
	/// This collection returns Count as an int rather than a short.
	/// </summary>
	public override int Count => DispatchUtility.GetProperty<int>(_iDispCollection, _dispCount);

	protected internal SharedDataSourceCollection(IDispatch obj)
		: base(obj)
	{
		// Replaces the base ids before any member can run, since the base reads them at call time.
		_dispCount = 257;
		_dispItem = 258;
		_dispAdd = 259;
		_dispRemove = 260;
	}

	public bool ShowDialog(IntPtr hParent)
	{
		// The parent window handle is passed as an int. ToInt32 throws OverflowException for a
		// handle outside the 32-bit range.
		return DispatchUtility.InvokeMember<bool>(_iDispCollection, _dispShowDialog, hParent.ToInt32());
	}

	public void Refresh()
	{
		DispatchUtility.InvokeMember(_iDispCollection, _dispRefresh);
	}

	public bool Write()
	{
		return DispatchUtility.InvokeMember<bool>(_iDispCollection, _dispWrite);
	}
}
