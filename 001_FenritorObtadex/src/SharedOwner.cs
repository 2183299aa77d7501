/*
 * Wraps a COM IDispatch owner object and hands out four child wrappers: counters, lists, frees and
 * forms. Each child is built on first access from a property of the owner and is then cached in a
 * field. Dispose disposes any children that were created, in a fixed order, then releases the
 * owner's COM object and marks the instance disposed. The class therefore owns both the children
 * it created and the owner reference it was given.
 */
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class SharedOwner : ISharedOwner, IDisposableDispatcher, IDispatcher
	{
		private static int _dispCounters = 513;

		private static int _dispLists = 514;

		private static int _dispFrees = 515;

		private static int _dispForms = 516;

		private IDispatch _iSharedOwner;

		private SharedCounters _sharedCounters;

		private SharedListsCollection _sharedListsCollection;

		private SharedFrees _sharedFrees;

		private SharedForms _sharedForms;

		/// <summary>
		/// Created on first read from the owner's dispatch id 513 and cached, so later reads return
		/// the same instance until Dispose clears the field.
		/// </summary>
		public SharedCounters Counters => _sharedCounters ?? (_sharedCounters = new SharedCounters(DispatchUtility.GetProperty<IDispatch>(_iSharedOwner, _dispCounters)));

		public SharedListsCollection Lists => _sharedListsCollection ?? (_sharedListsCollection = new SharedListsCollection(DispatchUtility.GetProperty<IDispatch>(_iSharedOwner, _dispLists)));

		public SharedFrees Frees => _sharedFrees ?? (_sharedFrees = new SharedFrees(DispatchUtility.GetProperty<IDispatch>(_iSharedOwner, _dispFrees)));

		public SharedForms Forms => _sharedForms ?? (_sharedForms = new SharedForms(DispatchUtility.GetProperty<IDispatch>(_iSharedOwner, _dispForms)));

		public bool IsDisposed { get; private set; }

		public IDispatch Dispatcher => _iSharedOwner;

		internal SharedOwner(IDispatch obj)
		{
			_iSharedOwner = obj;
		}

		void IDisposableDispatcher.Dispose()
		{
			Dispose();
		}

		/// <summary>
		/// Once IsDisposed is set, further calls do nothing.
		/// </summary>
		internal void Dispose()
		{
			if (!IsDisposed)
			{
				if (_sharedCounters != null)
				{
					_sharedCounters.Dispose();
					_sharedCounters = null;
				}

				if (_sharedListsCollection != null)
				{
					_sharedListsCollection.Dispose();
					_sharedListsCollection = null;
				}

				if (_sharedFrees != null)
				{
					_sharedFrees.Dispose();
					_sharedFrees = null;
				}

				if (_sharedForms != null)
				{
					_sharedForms.Dispose();
					_sharedForms = null;
				}

				if (_iSharedOwner != null)
				{
					if (Marshal.IsComObject(_iSharedOwner)) Marshal.ReleaseComObject(_iSharedOwner);
					_iSharedOwner = null;
				}

				IsDisposed = true;
			}
		}
	}
}
