/*
 * Exposes a collection of SharedList items over a COM IDispatch object. The constructor gives the
 * base collection the dispatch ids for its count, item, add, remove, refresh, write and dialog
 * members. CreateNewDataSource wraps an item's IDispatch in a SharedList.
 */
using Fenritor.Obtadex.Collections;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class SharedLists : SharedDataSourceCollection<SharedList>, ISharedLists
	{
		private static int _dispName = 261;

		private static int _dispDefaultValue = 516;

		public string Name
		{
			get
			{
				return DispatchUtility.GetProperty<string>(_iDispCollection, _dispName);
			}
			set
			{
				DispatchUtility.SetProperty(_iDispCollection, _dispName, new object[1] { value });
			}
		}

		public string DefaultValue
		{
			get
			{
				return DispatchUtility.GetProperty<string>(_iDispCollection, _dispDefaultValue);
			}
			set
			{
				DispatchUtility.SetProperty(_iDispCollection, _dispDefaultValue, new object[1] { value });
			}
		}

		internal SharedLists(IDispatch obj)
			: base(obj)
		{
			_dispCount = 257;
			_dispShowDialog = 262;
			_dispRefresh = 263;
			_dispWrite = 264;
			_dispAdd = 513;
			_dispRemove = 514;
			_dispItem = 515;
		}

		/// <summary>
		/// The finalizer calls the inherited Dispose when the garbage collector reclaims this
		/// object.
		/// </summary>
		~SharedLists()
		{
			Dispose();
		}

		protected override SharedList CreateNewDataSource(IDispatch disp)
		{
			return new SharedList(disp);
		}
	}
}
