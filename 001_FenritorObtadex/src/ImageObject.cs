/*
 * Wraps a document's image object behind an IDispatch. Every property getter and setter forwards
 * to Dispatcher under a fixed dispatch id, so nothing is cached here and each read goes to the
 * underlying object. Enum-typed properties travel as short values and are cast on the way in and
 * out. The Document reference lets VariableObject turn a returned dispatch pointer back into a
 * Variable wrapper. Dispose drops that reference, so VariableObject can only be read before
 * disposal.
 */
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
	public class ImageObject : DocObject, IImage
	{
		/// <summary>
		/// Dispatch ids of the underlying members; each property or method below passes one of
		/// these to Dispatcher.
		/// </summary>
		private static int _dispFileName = 257;

		private static int _dispVertFlip = 258;

		private static int _dispHorzFlip = 259;

		private static int _dispNegative = 260;

		private static int _dispBrightness = 261;

		private static int _dispVariableObject = 262;

		private static int _dispVariableName = 263;

		private static int _dispRatio = 264;

		private static int _dispContrast = 266;

		private static int _dispDefaultFolder = 267;

		private static int _dispFolderName = 268;

		private static int _dispNumColors = 269;

		private static int _dispMethod = 270;

		private static int _dispNumMaxColors = 271;

		private static int _dispDefaultFormat = 272;

		private static int _dispWriteOriginalFile = 273;

		private static int _dispBitmapSource = 274;

		private static int _dispBitmapSourceStream = 275;

		/// <summary>
		/// Used only to resolve VariableObject through the document's Variables collection, and set
		/// to null in Dispose.
		/// </summary>
		private Document _doc;

		/// <summary>
		/// The collection that created this wrapper, set once in the constructor and returned
		/// unchanged by Parent.
		/// </summary>
		private readonly Images _parent;

		public Images Parent => _parent;

		public string FileName
		{
			get
			{
				return Dispatcher.GetProperty<string>(_dispFileName);
			}
			set
			{
				Dispatcher.SetProperty(_dispFileName, value);
			}
		}

		public bool VertFlip
		{
			get
			{
				return Dispatcher.GetProperty<bool>(_dispVertFlip);
			}
			set
			{
				Dispatcher.SetProperty(_dispVertFlip, value);
			}
		}

		public bool HorzFlip
		{
			get
			{
				return Dispatcher.GetProperty<bool>(_dispHorzFlip);
			}
			set
			{
				Dispatcher.SetProperty(_dispHorzFlip, value);
			}
		}

		public bool Negative
		{
			get
			{
				return Dispatcher.GetProperty<bool>(_dispNegative);
			}
			set
			{
				Dispatcher.SetProperty(_dispNegative, value);
			}
		}

		public short Brightness
		{
			get
			{
				return Dispatcher.GetProperty<short>(_dispBrightness);
			}
			set
			{
				Dispatcher.SetProperty(_dispBrightness, value);
			}
		}

		public Variable VariableObject
		{
			// The object returns a raw IDispatch, which ResolveByDispatch maps to the matching
			// Variable wrapper of the same document.
			get
			{
				return _doc.Variables.ResolveByDispatch(Dispatcher.GetProperty<IDispatch>(_dispVariableObject));
			}
			// Sends the wrapped dispatch pointer rather than the wrapper; value is dereferenced,
			// so passing null throws NullReferenceException.
			set
			{
				Dispatcher.SetProperty(_dispVariableObject, value.Dispatcher);
			}
		}

		public string VariableName
		{
			get
			{
				return Dispatcher.GetProperty<string>(_dispVariableName);
			}
			set
			{
				Dispatcher.SetProperty(_dispVariableName, value);
			}
		}

		public ImageRatio Ratio
		{
			get
			{
				// Carried as a short; any short casts to ImageRatio without error, even one with
				// no named member.
				return (ImageRatio)Dispatcher.GetProperty<short>(_dispRatio);
			}
			set
			{
				Dispatcher.SetProperty(_dispRatio, (short)value);
			}
		}

		public short Contrast
		{
			get
			{
				return Dispatcher.GetProperty<short>(_dispContrast);
			}
			set
			{
				Dispatcher.SetProperty(_dispContrast, value);
			}
		}

		public bool DefaultFolder
		{
			get
			{
				return Dispatcher.GetProperty<bool>(_dispDefaultFolder);
			}
			set
			{
				Dispatcher.SetProperty(_dispDefaultFolder, value);
			}
		}

		public string FolderName
		{
			get
			{
				return Dispatcher.GetProperty<string>(_dispFolderName);
			}
			set
			{
				Dispatcher.SetProperty(_dispFolderName, value);
			}
		}

		public int NumColors
		{
			get
			{
				return Dispatcher.GetProperty<int>(_dispNumColors);
			}
			set
			{
				Dispatcher.SetProperty(_dispNumColors, value);
			}
		}

		public ReductionAlgorithm Method
		{
			get
			{
				// Same short round trip as Ratio, here for the colour reduction algorithm.
				return (ReductionAlgorithm)Dispatcher.GetProperty<short>(_dispMethod);
			}
			set
			{
				Dispatcher.SetProperty(_dispMethod, (short)value);
			}
		}

		/// <summary>
		/// Read-only: no setter is exposed for this id.
		/// </summary>
		public int NumMaxColors => Dispatcher.GetProperty<int>(_dispNumMaxColors);

		public string DefaultFormat
		{
			get
			{
				return Dispatcher.GetProperty<string>(_dispDefaultFormat);
			}
			set
			{
				Dispatcher.SetProperty(_dispDefaultFormat, value);
			}
		}

		internal ImageObject(Images parent, Document doc, IDispatch obj)
			: base(obj)
		{
			_parent = parent;
			_doc = doc;
		}

		/// <summary>
		/// Invokes the member with the target file name and returns the bool the object reports.
		/// </summary>
		public bool WriteOriginalFile(string filename)
		{
			return Dispatcher.InvokeMember<bool>(_dispWriteOriginalFile, filename);
		}

		/// <summary>
		/// The document reference is cleared before base disposal; after this, reading
		/// VariableObject throws because _doc is null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_doc = null;
			base.Dispose(disposing);
		}
	}
}
