/*
 * Wraps an engine text selection so callers work with System.Drawing colours and fonts instead of
 * raw integers and font dispatch objects; every member forwards straight to the wrapped selection
 * and keeps no state of its own.
 */
using System.Drawing;

using Fenritor.Obtadex.Interop;


namespace Fenritor.Obtadex {

	public class TextSelection {

		private ITextSelection csSelection;


		internal TextSelection( ITextSelection selection ) {
			csSelection = selection;
		}


		public Color BackColor {
			get {
				// Colours cross as packed ARGB integers that FromArgb and ToArgb round-trip;
				// opaque red, for example, is 0xFFFF0000.
				return Color.FromArgb( csSelection.BackColor );
			}

			set {
				csSelection.BackColor = value.ToArgb();
			}
		}


		public Font Font {
			get {
				return InteropHelper.FontFromIFontDisp( csSelection.Font );
			}

			set {
				csSelection.Font = InteropHelper.FontToIFontDisp( value );
			}
		}


		public Color ForeColor {
			get {
				return Color.FromArgb( csSelection.ForeColor );
			}

			set {
				csSelection.ForeColor = value.ToArgb();
			}
		}


		public bool IsEmpty {
			get {
				return csSelection.IsEmpty;
			}
		}


		public string Value {
			get {
				return csSelection.Value;
			}

			set {
				csSelection.Value = value;
			}
		}


		public void Copy() {
			csSelection.Copy();
		}


		public void Cut() {
			csSelection.Cut();
		}


		public void Paste() {
			csSelection.Paste();
		}


		/// <summary>
		/// Both positions pass to the engine unchanged, with no range check here.
		/// </summary>
		public void Select( int firstpos, int lastpos ) {
			csSelection.Select( firstpos, lastpos );
		}

	}

}
