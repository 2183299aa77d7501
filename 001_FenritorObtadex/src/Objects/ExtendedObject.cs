/*
 * Wraps an automation object as a document object and keeps the DocObjects collection that created
 * it, returned by Parent.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex.Objects
{
	public class ExtendedObject : DocObject
	{
		private readonly DocObjects _parent;

		public ExtendedObject(DocObjects parent, IDispatch obj)
			: base(obj)
		{
			_parent = parent;
		}

		public DocObjects Parent => _parent;
	}
}
