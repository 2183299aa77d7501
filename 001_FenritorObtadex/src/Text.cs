/*
 * Wraps a text object of a document, forwarding each property and method to its IDispatch through
 * DispatchUtility by member id. Enum properties are cast to and from the short or int the dispatch
 * interface carries. Font-level conveniences such as Bold or FontName go through the Font
 * property, which fetches and wraps a new FontDisp on every access. Variable results are mapped
 * back to wrapper objects through the document's Variables collection. The Strings collection is
 * created once on demand and released in Dispose together with the document reference.
 */
using System;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class Text : DocObject, IText
    {
        /// <summary>
        /// Static readonly member ids, one per dispatched member, shared by every Text instance and
        /// passed to each DispatchUtility call.
        /// </summary>
        private static readonly int _dispFont = 0x101;
        private static readonly int _dispValue = 0x102;
        private static readonly int _dispWordWrap = 0x103;
        private static readonly int _dispWordHyphenation = 0x104;
        private static readonly int _dispFitToFrame = 0x105;
        private static readonly int _dispAlignment = 0x106;
        private static readonly int _dispVariableObject = 0x107;
        private static readonly int _dispVariableName = 0x108;
        private static readonly int _dispInsertString = 0x10A;
        private static readonly int _dispInsertTextObject = 0x10B;
        private static readonly int _dispInsertVariable = 0x10C;
        private static readonly int _dispInsertCRLF = 0x10D;
        private static readonly int _dispAppendString = 0x10E;
        private static readonly int _dispAppendTextObject = 0x10F;
        private static readonly int _dispAppendVariable = 0x110;
        private static readonly int _dispAppendCRLF = 0x111;
        private static readonly int _dispCopy = 0x112;
        private static readonly int _dispPaste = 0x113;
        private static readonly int _dispLineSpacing = 0x114;
        private static readonly int _dispStrings = 0x115;
        private static readonly int _dispBackMode = 0x116;
        private static readonly int _dispVerticalAlignment = 0x117;
        private static readonly int _dispFixedHeightAutoWidth = 0x118;
        private static readonly int _dispMinWidth = 0x119;
        private static readonly int _dispLineCount = 0x11A;
        private static readonly int _dispTextDirection = 0x11C;
        private static readonly int _dispLinkedBarcode = 0x11B;
        private static readonly int _dispShapeForeColor = 0x11D;
        private static readonly int _dispShapeBackColor = 0x11E;
        private static readonly int _dispIncHeight = 0x127;
        private static readonly int _dispDecHeight = 0x128;
        private static readonly int _dispIncWidth = 0x129;
        private static readonly int _dispDecWidth = 0x12A;
        private static readonly int _dispCountLines = 0x12B;
        private static readonly int _dispAllStrings = 0x12C;
        private static readonly int _dispTextLineHeight = 0x12D;
        private static readonly int _dispBaseLineHeight = 0x12E;
        private static readonly int _dispTextLineHeightWYSIWYG = 0x12F;
        private static readonly int _dispBaseLineHeightWYSIWYG = 0x130;
        private static readonly int _dispIsRotative = 0x131;

        private readonly Texts _parent;
        private Document _doc;
        /// <summary>
        /// Lazily created by Strings and disposed and cleared in Dispose.
        /// </summary>
        private TextStrings _strings;

        internal Text(Texts parent, Document doc, IDispatch obj) : base(obj)
        {
            _parent = parent;
            _doc = doc;
        }

        public Texts Parent
        {
            get { return _parent; }
        }

        public FontDisp Font
        {
            // Each read fetches the font dispatch again and wraps it in a new FontDisp. The setter
            // dereferences value.Dispatcher, so assigning null throws NullReferenceException.
            get { return new FontDisp(DispatchUtility.GetProperty<IDispatch>(Dispatcher, _dispFont)); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispFont, value.Dispatcher); }
        }

        public string Value
        {
            get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispValue); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispValue, value); }
        }

        public Alignment Alignment {
            // The alignment travels as a short and is cast to the enum without range checks, so a
            // value outside the enum's members passes through unchanged.
            get { return (Alignment)DispatchUtility.GetProperty<short>(Dispatcher, _dispAlignment); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispAlignment, (short)value); }
        }

        public Variable VariableObject
        {
            get
            {
                // The raw dispatch returned by the object is turned back into a Variable by the
                // document's Variables.ResolveByDispatch. Because this reads _doc, calling it
                // after Dispose, which sets _doc to null, throws NullReferenceException.
                return _doc.Variables.ResolveByDispatch(DispatchUtility.GetProperty<IDispatch>(Dispatcher, _dispVariableObject));
            }
            // The setter dereferences value.Dispatcher, so null is not accepted.
            set { DispatchUtility.SetProperty(Dispatcher, _dispVariableObject, value.Dispatcher); }
        }

        public string VariableName
        {
            get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispVariableName); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispVariableName, value); }
        }

        public int LineSpacing
        {
            get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispLineSpacing); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispLineSpacing, value); }
        }

        public TextStrings Strings
        {
            get
            {
                // The first access fetches the strings dispatch and wraps it. Later accesses
                // return the same TextStrings until Dispose clears the cache.
                return _strings ?? (_strings = new TextStrings(DispatchUtility.GetProperty<IDispatch>(Dispatcher, _dispStrings)));
            }
        }

        public BackgroundMode BackMode {
            // Unlike Alignment, the background mode is marshalled as an int.
            get { return (BackgroundMode)DispatchUtility.GetProperty<int>(Dispatcher, _dispBackMode); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispBackMode, (int)value); }
        }

        public VerticalAlignment VerticalAlignment {
            // Marshalled as a short, like Alignment.
            get { return (VerticalAlignment)DispatchUtility.GetProperty<short>(Dispatcher, _dispVerticalAlignment); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispVerticalAlignment, (short)value); }
        }

        public int MinWidth
        {
            get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispMinWidth); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispMinWidth, value); }
        }

        public int LineCount {
            get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispLineCount); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispLineCount, value); }
        }

        public bool FitToFrame {
            get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispFitToFrame); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispFitToFrame, value); }
        }

        public bool WordWrap {
            get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispWordWrap); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispWordWrap, value); }
        }

        public bool WordHyphenation {
            get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispWordHyphenation); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispWordHyphenation, value); }
        }

        public bool FixedHeightAutoWidth {
            get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispFixedHeightAutoWidth); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispFixedHeightAutoWidth, value); }
        }

        /// <summary>
        /// Each of these font shortcuts reads Font once per get or set, so a setter changes a
        /// freshly fetched FontDisp rather than a cached one.
        /// </summary>
        public string FontName
        {
            get { return Font.Name; }
            set { Font.Name = value; }
        }

        public float FontHeight
        {
            // Font.Size is a decimal and is rounded to one decimal place before conversion to
            // float; the default midpoint-to-even rounding turns 10.25 into 10.2 and 10.35 into
            // 10.4. The setter converts the float to decimal without rounding.
            get { return (float)Math.Round(Font.Size, 1); }
            set { Font.Size = (decimal)value; }
        }

        public int FontWidth
        {
            get { return Font.WidthRatio; }
            set { Font.WidthRatio = value; }
        }

        public bool IsDevice
        {
            get { return Font.IsDevice; }
            set { Font.IsDevice = value; }
        }

        public bool Bold
        {
            get { return Font.Bold; }
            set { Font.Bold = value; }
        }

        public bool Italic
        {
            get { return Font.Italic; }
            set { Font.Italic = value; }
        }

        public bool Underline
        {
            get { return Font.Underline; }
            set { Font.Underline = value; }
        }

        public bool IsScalable
        {
            get { return Font.IsScalable; }
        }

        public TextString InsertString(string str, int position, FontDisp font)
        {
            // A null font is sent as a null argument, and the member's returned dispatch is
            // wrapped as the new TextString.
            return new TextString(DispatchUtility.InvokeMember<IDispatch>(Dispatcher, _dispInsertString, str, position, font?.Dispatcher));
        }

        public void InsertTextObject(Text text, int position)
        {
            // The text argument must be non-null, since its Dispatcher is read before the call.
            DispatchUtility.InvokeMember(Dispatcher, _dispInsertTextObject, text.Dispatcher, position);
        }

        public void InsertVariable(Variable var, int position, FontDisp font)
        {
            // Unlike AppendString, a null font is passed through as an explicit null argument
            // instead of being omitted.
            DispatchUtility.InvokeMember(Dispatcher, _dispInsertVariable, var.Dispatcher, position, font?.Dispatcher);            
        }

        public void InsertCRLF(int position, FontDisp font)
        {
            DispatchUtility.InvokeMember(Dispatcher, _dispInsertCRLF, position, font?.Dispatcher);
        }

        public TextString AppendString(string str, FontDisp font)
        {
            // With no font, the font argument is left out of the call entirely rather than sent as
            // null.
            if (font != null)
                DispatchUtility.InvokeMember<IDispatch>(Dispatcher, _dispAppendString, str, font.Dispatcher);
            else
                DispatchUtility.InvokeMember<IDispatch>(Dispatcher, _dispAppendString, str);
            // The dispatch result of the append is discarded. The new string is taken as the last
            // element of the cached Strings collection, at index Count - 1; for example, a
            // collection with three entries returns the element at index 2.
            return Strings[Strings.Count - 1];
        }

        public void AppendTextObject(Text text)
        {
            DispatchUtility.InvokeMember(Dispatcher, _dispAppendTextObject, text.Dispatcher);
        }

        public void AppendVariable(Variable var, FontDisp font)
        {
            // The variable must be non-null, and a null font is sent as an explicit null argument.
            DispatchUtility.InvokeMember(Dispatcher, _dispAppendVariable, var.Dispatcher, font?.Dispatcher);            
        }

        public void AppendCRLF(FontDisp font)
        {
            // As in AppendString, the font argument is omitted when null rather than passed as
            // null.
            if (font != null)
                DispatchUtility.InvokeMember(Dispatcher, _dispAppendCRLF, font.Dispatcher);
            else
                DispatchUtility.InvokeMember(Dispatcher, _dispAppendCRLF);
        }

        public void Copy()
        {
            DispatchUtility.InvokeMember(Dispatcher, _dispCopy);
        }

        public void Paste(int index)
        {
            // The index is forwarded unchanged, and its meaning and range are decided by the
            // wrapped object.
            DispatchUtility.InvokeMember(Dispatcher, _dispPaste, index);
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing the document reference makes VariableObject unusable after disposal. The
            // cached strings wrapper is disposed before the base class releases this object's own
            // dispatch.
            _doc = null;
            if (_strings != null)
            {
                _strings.Dispose();
                _strings = null;
            }
            base.Dispose(disposing);
        }
    }
}
