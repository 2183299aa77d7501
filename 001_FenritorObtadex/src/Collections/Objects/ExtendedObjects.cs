/*
 * Caches ExtendedObject wrappers for automation objects that belong to one DocObjects parent. Each
 * dispatch resolves to a single wrapper, and Dispose disposes all cached wrappers and empties the
 * cache.
 */
using System.Collections.Generic;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;
using Fenritor.Obtadex.Objects;

namespace Fenritor.Obtadex.Collections.Objects
{
	public class ExtendedObjects : IDispatchCollection<ExtendedObject>
	{
		private readonly DocObjects _parent;
		/// <summary>
		/// One wrapper per dispatch, kept by ResolveByDispatch and removed by RemoveByDispatch.
		/// </summary>
		private List<ExtendedObject> _extendedObjectsList = new List<ExtendedObject>();

		public DocObjects Parent => _parent;

		public bool IsDisposed { get; private set; }

		internal ExtendedObjects(DocObjects parent)
		{
			_parent = parent;
		}

		/// <summary>
		/// A second call does nothing. Wrappers are disposed before the list is cleared.
		/// </summary>
		internal void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}
			foreach (ExtendedObject extendedObject in _extendedObjectsList)
			{
				extendedObject.Dispose();
			}
			_extendedObjectsList.Clear();
			IsDisposed = true;
		}

		public void RemoveByDispatch(IDispatch disp, bool bDispose = true)
		{
			this.RemoveByDispatch(_extendedObjectsList, disp, bDispose);
		}

		/// <summary>
		/// New wrappers get this collection's parent, so every ExtendedObject here shares the same
		/// Parent.
		/// </summary>
		public ExtendedObject ResolveByDispatch(IDispatch disp)
		{
			return this.ResolveByDispatch(_extendedObjectsList, disp, () => new ExtendedObject(Parent, disp));
		}
	}
}
