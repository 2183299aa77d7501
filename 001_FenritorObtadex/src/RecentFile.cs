/*
 * Wraps a COM dispatch object for one recent-file entry: Path and Name are read from it by
 * dispatch ID, Open turns it into a Document, and Dispose releases it once.
 */
using System.IO;
using System.Runtime.InteropServices;

using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
	public class RecentFile : IRecentFile, IDisposableDispatcher
	{
		#region CTORs_DTOR

		internal RecentFile(Application app, IDispatch obj)
		{
			this._app = app;
			this._iRecentFile = obj;
		}

		#endregion


		#region IRecentFile members

		public Application Application
		{
			get
			{
				return this._app;
			}
		}

		public string Path
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this._iRecentFile, _dispPath);
			}
		}

		public string Name
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this._iRecentFile, _dispName);
			}
		}

		public IDispatch Dispatcher
		{
			get
			{
				return this._iRecentFile;
			}
		}

		public Document Open()
		{
			// The new Document gets this wrapper's Application, so both share the same owner.
			return new Document(this.Application,
				DispatchUtility.InvokeMember<IDispatch>(this._iRecentFile, _dispOpen));
		}

		#endregion

		#region IDisposableDispatcher

		public bool IsDisposed { get; internal set; }

		void IDisposableDispatcher.Dispose()
		{
			this.Dispose();
		}

		#endregion



		#region internal methods

		internal void Dispose()
		{
			// Repeated Dispose calls return here, so the COM reference is released at most once.
			if (this.IsDisposed)
				return;

			if (this.Dispatcher != null)
			{
				// Release runs only for a real COM object, but the field is cleared either way, so
				// Dispatcher returns null afterwards.
				if (Marshal.IsComObject(this.Dispatcher)) Marshal.ReleaseComObject(this.Dispatcher);
				this._iRecentFile = null;
			}

			IsDisposed = true;
		}

		#endregion



		#region member variables

		/// <summary>
		/// These dispatch IDs must match the member IDs of the wrapped COM object.
		/// </summary>
		private static int _dispPath = 3;
		private static int _dispName = 4;
		private static int _dispOpen = 5;

		private IDispatch _iRecentFile;

		private readonly Application _app;

		#endregion
	}
}
