/*
 * Wraps a document's OLE object behind an IDispatch, forwarding each property and method to
 * Dispatcher under a fixed dispatch id. EmbedFile, LinkFile, ConnectServer and
 * CreateFromNativeOLEObject each pass one string and return the bool reported by the object.
 */
using System;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
	public class OLEObject : DocObject, IOLEObject
	{
		/// <summary>
		/// Dispatch ids for this wrapper's interface; ImageObject reuses the same numbers for
		/// different members, so they hold only here.
		/// </summary>
		private static int _dispObject = 257;

		private static int _dispEmbedFile = 258;

		private static int _dispLinkFile = 259;

		private static int _dispConnectServer = 260;

		private static int _dispConnectedServer = 261;

		private static int _dispLinkedFileName = 262;

		private static int _dispCreateFromNativeOLEObject = 263;

		private readonly OLEObjects _parent;

		private Document _doc;

		public bool IsConnectedToServer => Dispatcher.GetProperty<bool>(_dispConnectedServer);

		public string LinkedFileName
		{
			get
			{
				return Dispatcher.GetProperty<string>(_dispLinkedFileName);
			}
			set
			{
				Dispatcher.SetProperty(_dispLinkedFileName, value);
			}
		}

		/// <summary>
		/// Returned as an untyped object with no wrapper, unlike the typed properties.
		/// </summary>
		public object Object => Dispatcher.GetProperty<object>(_dispObject);

		internal OLEObject(OLEObjects parent, Document doc, IDispatch obj)
			: base(obj)
		{
			_parent = parent;
			_doc = doc;
		}

		public bool EmbedFile(string strFileName)
		{
			return Dispatcher.InvokeMember<bool>(_dispEmbedFile, strFileName);
		}

		public bool LinkFile(string strLinkFileName)
		{
			return Dispatcher.InvokeMember<bool>(_dispLinkFile, strLinkFileName);
		}

		public bool ConnectServer(string strCLSIDOrServerName)
		{
			return Dispatcher.InvokeMember<bool>(_dispConnectServer, strCLSIDOrServerName);
		}

		public bool CreateFromNativeOLEObject(string strFileName)
		{
			return Dispatcher.InvokeMember<bool>(_dispCreateFromNativeOLEObject, strFileName);
		}
	}
}
