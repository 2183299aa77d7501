using System.Collections.Generic;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Object for various configurable items, base object for DrawPlugin
    /// </summary>
	public abstract class DrawObject : DispatchCollection<DrawObject>, IDrawObject
	{
		static int _dispPositionTop = 1, _dispPositionLeft = 2, _dispWidth = 3, _dispHeight = 4, _dispInsideRect = 5, _dispAlignmentX = 6,
        _dispAlignmentY = 7, _dispFont = 8, _dispForeColor = 9, _dispBackColor = 10, _dispAngle = 11, _dispId = 12, _dispIdString = 13,
        _dispFrameRect = 14, _dispTop = 15, _dispLeft = 16, _dispSnap = 17, _dispSnapGrid = 18, _dispGridX = 19, _dispGridY = 20,
        _dispAnchorHorz = 21, _dispAnchorVert = 22, _dispRelativeTop = 23, _dispRelativeLeft = 24, _dispPercentalTop = 25,
        _dispPercentalLeft = 26, _dispPercentalProportional = 27, _dispZPosition = 28, _dispGroupId = 29, _dispKeepToGroup = 30,
        _dispShadowOffset = 31, _dispPointSize = 32, _dispPrintOption = 33, _dispKeepToDevice = 34, _dispDevice = 35,
        _dispAllowPreview = 36, _dispRefresh = 37, _dispOutputMask = 38,
        _dispTopMM = 39, _dispLeftMM = 40, _dispWidthMM = 41, _dispHeightMM = 42,
        _dispYPosition = 43, _dispXPosition = 44, _dispXSize = 45, _dispYSize = 46, _dispRect = 47,
        _dispListPrefix = 48, _dispListPostfix = 49, _dispPosition = 50, _dispSize = 51,
        _dispSnapGridX = 52, _dispSnapGridY = 54, _dispMatrix = 55, _dispAutoCalculate = 56,
        _dispVariableAssociationType = 57, _dispStyle = 58, _dispDeleteIfEmpty = 59,
        _dispChildObjects = 60, _dispAllowDragDrop = 61, _dispKeepInLoopForward = 62, _dispKeepInLoopBackward = 63,
        _dispStyleInfluence = 64, _dispCopies = 65, _dispDifferentPrintContent = 66, _dispBadTagEnabled = 67,
        _dispMatrixMM = 68, _dispFontMM = 69, _dispBackMode = 70, _dispParentObject = 71, _dispSnapPoints = 72, _dispChildObjectTypeIds = 73,
        _dispAdjustPrintPosition = 74, _dispContentChanged = 75, _dispLink = 76, _dispZPositionInGroup = 77,
        _dispAllowOutOfPageDjustPrint = 78, _dispMarkWhenExceedingPage = 79;
        // new properties from LPPAV7
        static public int _dispKeepFirstObjectPage = 103,
        _dispKeepLastObjectPage = 105,
        _dispAllowCreateExpressCode2D = 106,
        _dispOfsetXRotate = 107, _dispOfsetYRotate = 108,
        _dispAllowedDirection = 109, _dispAdjustPrintPositionBackup = 110,
        _dispPrintOptionEx = 111,
        _dispReservedList1 = 112,
        _dispReservedList2 = 113;//Zero implementation

        private DrawObject _parent;
        private List<DrawObject> _childObjectsList = new List<DrawObject>();
        private DrawObject _parentObject;
        private MatrixInfo _matrixInfo;
        private TagHelper _tagHelper;
        private Font _font;

        internal DrawObject(IDispatch obj)
            : base(obj)
        { }

        internal DrawObject Parent { get { return _parent; } set { _parent = value; } }

		/// <summary>
        /// Object matrix
		/// </summary>
		public MatrixInfo MatrixInfo	{
            get
            {
                if (_matrixInfo == null)
                {
                    var disp = DispatchUtility.GetPropertyAsDispatch(Dispatcher, _dispMatrix);
                    _matrixInfo = new MatrixInfo(disp);
                }
                return _matrixInfo; 
            }
        }

		/// <summary>
		/// Calculate in background; Setup size after print manually
		/// </summary>
		public bool AutoCalculate { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispAutoCalculate); } set { DispatchUtility.SetProperty (Dispatcher, _dispAutoCalculate, value); } }
		/// <summary>
		/// Associated with page, line or pattern
		/// </summary>
		public int AssociationType { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispVariableAssociationType); } set { DispatchUtility.SetProperty (Dispatcher, _dispVariableAssociationType, value); } }
		/// <summary>
		/// Object style manager
		/// </summary>
		public int Style { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispStyle); } set { DispatchUtility.SetProperty (Dispatcher, _dispStyle, value); } }
		/// <summary>
		/// Don't show object, if variable is empty
		/// </summary>
		public bool DeleteIfEmpty { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispDeleteIfEmpty); } set { DispatchUtility.SetProperty (Dispatcher, _dispDeleteIfEmpty, value); } }
		/// <summary>
		/// Allow dragging objects in graphical source;
		/// </summary>
		public bool AllowDragDrop { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispAllowDragDrop); } set { DispatchUtility.SetProperty (Dispatcher, _dispAllowDragDrop, value); } }
		/// <summary>
		/// Keep in loop (all pages)
		/// </summary>
		public bool KeepInLoopForward { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispKeepInLoopForward); } set { DispatchUtility.SetProperty (Dispatcher, _dispKeepInLoopForward, value); } }
		/// <summary>
		/// Keep in loop 
		/// </summary>
		public bool KeepInLoopBackward { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispKeepInLoopBackward); } set { DispatchUtility.SetProperty (Dispatcher, _dispKeepInLoopBackward, value); } }
		/// <summary>
		/// Style Influence;
		/// </summary>
		public int StyleInfluence { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispStyleInfluence); } set { DispatchUtility.SetProperty (Dispatcher, _dispStyleInfluence, value); } }
		/// <summary>
		/// Number of prints (range #1..4)
		/// </summary>
		public int Copies { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispCopies); } set { DispatchUtility.SetProperty (Dispatcher, _dispCopies, value); } }
		/// <summary>
		/// true - different object to different print
		/// </summary>
		public bool DifferentPrintContent { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispDifferentPrintContent); } set { DispatchUtility.SetProperty (Dispatcher, _dispDifferentPrintContent, value); } }
        /// <summary>
        /// Parent object
        /// </summary>
        public DrawObject ParentObject { get { return _parentObject; } set { DispatchUtility.SetProperty(Dispatcher, _dispParentObject, value.Dispatcher); _parentObject = value; } }
		/// <summary>
		///List of all snap points
		/// </summary>
  		public string SnapPoints { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispSnapPoints); } }
		/// <summary>
		/// List of valid child object IDs
		/// </summary>
  		public string ChildObjectTypeIds { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispChildObjectTypeIds); } }
		/// <summary>
		/// Adjust position for printing
		/// </summary>
		public bool AdjustPrintPosition { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispAdjustPrintPosition); } set { DispatchUtility.SetProperty (Dispatcher, _dispAdjustPrintPosition, value); } }
		/// <summary>
		/// Contents should be built newly
		/// </summary>
		public bool IsContentChanged { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispContentChanged); } }
		/// <summary>
		/// Internet address of object
		/// </summary>
  		public string Link { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispLink); } set { DispatchUtility.SetProperty (Dispatcher, _dispLink, value); } }
		/// <summary>
		/// Z-Stacking in group
		/// </summary>
		public int ZPositionInGroup { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispZPositionInGroup); } set { DispatchUtility.SetProperty (Dispatcher, _dispZPositionInGroup, value); } }
		/// <summary>
		/// Get or set list of child objects
		/// </summary>
  		public string ChildObjects { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispChildObjects); } set { DispatchUtility.SetProperty (Dispatcher, _dispChildObjects, value); } }
		/// <summary>
		/// true - Allows the printout of objects that lie partly out of the page area
		/// </summary>
  		public bool AllowOutOfPageDjustPrint { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispAllowOutOfPageDjustPrint); } set { DispatchUtility.SetProperty(Dispatcher, _dispAllowOutOfPageDjustPrint, value); } }
		/// <summary>
		/// true - Objekt is marked if it's out of page area
		/// </summary>
  		public bool MarkWhenExceedingPage { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispMarkWhenExceedingPage); } set { DispatchUtility.SetProperty (Dispatcher, _dispMarkWhenExceedingPage, value); } }
		/// <summary>
		/// Object on which positions and orientation are based
		/// </summary>
		public MatrixInfo Matrix { get { return DispatchUtility.GetProperty<MatrixInfo>(Dispatcher, _dispMatrix); } }
		/// <summary>
        ///Top of frame rectangle in mm
		/// </summary>
		public float MatrixRectT { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispTopMM); ; } set { DispatchUtility.SetProperty (Dispatcher, _dispTopMM, value); } }
		/// <summary>
		/// Left of frame rectangle in mm
		/// </summary>
		public float MatrixRectL { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispLeftMM); } set { DispatchUtility.SetProperty (Dispatcher, _dispLeftMM, value); } }
		/// <summary>
		/// //Width of frame rectangle in mm
		/// </summary>
		public float MatrixRectW { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispWidthMM); } set { DispatchUtility.SetProperty (Dispatcher, _dispWidthMM, value); } }
		/// <summary>
		/// Height of frame rectangle in mm
		/// </summary>
		public float MatrixRectH { get{ return DispatchUtility.GetProperty<float>(Dispatcher, _dispHeightMM); } set { DispatchUtility.SetProperty (Dispatcher, _dispHeightMM, value); } }
		/// <summary>
		/// X-Grid width to align (mm)
		/// </summary>
		public float SnapGridX { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispSnapGridX); } set { DispatchUtility.SetProperty (Dispatcher, _dispSnapGridX, value); } }
		/// <summary>
		/// Y-Grid width to align (mm)
		/// </summary>
		public float SnapGridY { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispSnapGridY); } set { DispatchUtility.SetProperty (Dispatcher, _dispSnapGridY, value); } }
		/// <summary>
		/// Top of inner position and size rectangle in pixel
		/// </summary>
		public int InRectT { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispPositionTop); } set { DispatchUtility.SetProperty (Dispatcher, _dispPositionTop, value); } }
		/// <summary>
		/// Left of inner position and size rectangle in pixel
		/// </summary>
		public int InRectL { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispPositionLeft); } set { DispatchUtility.SetProperty (Dispatcher, _dispPositionLeft, value); } }
		/// <summary>
		/// Width of inner position and size rectangle in pixel
		/// </summary>
		public int InRectW { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispWidth); } set { DispatchUtility.SetProperty (Dispatcher, _dispWidth, value); } }
		/// <summary>
		/// Height of inner position and size rectangle in pixel
		/// </summary>
		public int InRectH { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispHeight); } set { DispatchUtility.SetProperty (Dispatcher, _dispHeight, value); } }
		/// <summary>
		/// Border box lines corrections
		/// </summary>
		public bool InsideRect { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispInsideRect); } set { DispatchUtility.SetProperty (Dispatcher, _dispInsideRect, value); } }
		/// <summary>
		/// HORIZONTAL_ALIGN_LEFT, HORIZONTAL_ALIGN_RIGHT or HORIZONTAL_ALIGN_CENTER
		/// </summary>
		public int InRectAlignX { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispAlignmentX); } set { DispatchUtility.SetProperty (Dispatcher, _dispAlignmentX, value); } }
		/// <summary>
		/// VERTICAL_ALIGN_UP, VERTICAL_ALIGN_DOWN or VERTICAL_ALIGN_CENTER
		/// </summary>
		public int InRectAlignY { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispAlignmentY); } set { DispatchUtility.SetProperty (Dispatcher, _dispAlignmentY, value); } }
		/// <summary>
		/// object font (FontDisp); Object is reference to same object several times
		/// </summary>
		public Font InFont { get { var disp = DispatchUtility.GetPropertyAsDispatch(Dispatcher, _dispFont); return _font ?? (_font = new Font(disp)); } }
		/// <summary>
		/// True for non-white, false for white; Setting Matrix.DrawForeground to true is synonym for this property
		/// </summary>
		public bool InDrawForeground { get { var matrix = DispatchUtility.GetPropertyAsDispatch(Dispatcher, _dispMatrix); return DispatchUtility.GetProperty<bool>(matrix, MatrixInfo._dispDrawForeground); } set { var matrix = DispatchUtility.GetPropertyAsDispatch(Dispatcher, _dispMatrix); DispatchUtility.SetProperty(matrix, MatrixInfo._dispDrawForeground, value); } }
		/// <summary>
		/// True for non-white;False for white
		/// </summary>
		public bool InDrawBackground { get { var matrix = DispatchUtility.GetPropertyAsDispatch(Dispatcher, _dispMatrix); return DispatchUtility.GetProperty<bool>(matrix, MatrixInfo._dispDrawBackground); } set { var matrix = DispatchUtility.GetPropertyAsDispatch(Dispatcher, _dispMatrix); DispatchUtility.SetProperty(matrix, MatrixInfo._dispDrawBackground, value); } }
		/// <summary>
		/// //TopInPixel,Left in pixel; rotation in radiant; Identification Name; Overlay list
		/// </summary>
		public string IdString { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispIdString); } }
		/// <summary>
		/// Absolute frame rectangle in pixel
		/// </summary>
  		public string FrameRect { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispFrameRect); } }
		/// <summary>
		/// Top of positon and size frame rectangle in pixel
		/// </summary>
		public int Top { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispTop); } set { DispatchUtility.SetProperty (Dispatcher, _dispTop, value); } }
		/// <summary>
		/// Left of positon and size frame rectangle in pixel
		/// </summary>
		public int Left { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispLeft); } set { DispatchUtility.SetProperty (Dispatcher, _dispLeft, value); } }
		/// <summary>
		/// Snap in grid present
		/// </summary>
        public bool Snap { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispSnap); } set { DispatchUtility.SetProperty(Dispatcher, _dispSnap, value); } }   
		/// <summary>
		/// Return snap grid in mm
		/// </summary>
		public float SnapGrid { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispSnapGrid); } set { DispatchUtility.SetProperty (Dispatcher, _dispSnapGrid, value); } }
        /// <summary>
        /// Return SnapGrid in pixel; setting in mm
        /// </summary>
        public int SnapGridDot { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispGridX); } set { DispatchUtility.SetProperty(Dispatcher, _dispGridX, value); } }
        /// <summary>
        ///Relative to page or to margin
        ///  </summary>
        public int AnchorHorz { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispAnchorHorz); } set { DispatchUtility.SetProperty (Dispatcher, _dispAnchorHorz, value); } }
        /// <summary>
        /// Relative to page or to margin
        /// </summary>
        public int AnchorVert { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispAnchorVert); } set { DispatchUtility.SetProperty (Dispatcher, _dispAnchorVert, value); } }
        /// <summary>
        /// True if relative
        /// </summary>
        public bool RelativeTop { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispRelativeTop); } set { DispatchUtility.SetProperty (Dispatcher, _dispRelativeTop, value); } }
        /// <summary>
        /// True if relative
        /// </summary>
        public bool RelativeLeft { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispRelativeLeft); } set { DispatchUtility.SetProperty (Dispatcher, _dispRelativeLeft, value); } }
        /// <summary>
        /// %Top
        /// </summary>
        public float PercentalTop { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispPercentalTop); } set { DispatchUtility.SetProperty (Dispatcher, _dispPercentalTop, value); } }
        /// <summary>
        /// %Left
        /// </summary>
        public float PercentalLeft { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispPercentalLeft); } set { DispatchUtility.SetProperty (Dispatcher, _dispPercentalLeft, value); } }
        /// <summary>
        /// True if %Left and %Top are proportional if the paper size changes
        ///  </summary>
        public bool PercentalProportional { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispPercentalProportional); } set { DispatchUtility.SetProperty (Dispatcher, _dispPercentalProportional, value); } }
        /// <summary>
        /// Z-position on page, [1,512]
        /// </summary>
		public int ZPosition { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispZPosition); } set { DispatchUtility.SetProperty (Dispatcher, _dispZPosition, value); } }
        /// <summary>
        /// Group identifier; at the moment renew group not possible
        /// </summary>
        public int GroupId { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispGroupId); } set { DispatchUtility.SetProperty (Dispatcher, _dispGroupId, value); } }
        /// <summary>
        /// TRUE if object should be move in a group with the other members
        /// </summary>
        public bool KeepToGroup { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispKeepToGroup); } set { DispatchUtility.SetProperty (Dispatcher, _dispKeepToGroup, value); } }
        /// <summary>
        /// Space in pixel to 3D object in 4:3 resolution
        /// </summary>
        public int ShadowOffset { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispShadowOffset); } set { DispatchUtility.SetProperty(Dispatcher, _dispShadowOffset, value); } }
        /// <summary>
        /// Font size in point
        /// </summary>
        public float PointSize { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispPointSize); } set { DispatchUtility.SetProperty (Dispatcher, _dispPointSize, value); } }
        /// <summary>
        /// Bit mask
        /// </summary>
        public int PrintOption { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispPrintOption); } set { DispatchUtility.SetProperty (Dispatcher, _dispPrintOption, value); } }
        /// <summary>
        /// If true, the object can't be moved
        /// </summary>
        public bool KeepToDevice { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispKeepToDevice); } set { DispatchUtility.SetProperty (Dispatcher, _dispKeepToDevice, value); } }
        /// <summary>
        /// Device setting
        /// </summary>
        public new bool Device { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispDevice); } set { DispatchUtility.SetProperty (Dispatcher, _dispDevice, value); } }
        /// <summary>
        /// True if preview is allowed
        /// </summary>
        public bool AllowPreview { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispAllowPreview); } set { DispatchUtility.SetProperty (Dispatcher, _dispAllowPreview, value); } }
        /// <summary>
        /// Check device dependent object for changes; Calculate anew;
        /// </summary>
        new public void Refresh() { DispatchUtility.InvokeMember(Dispatcher, _dispRefresh); }
        /// <summary>
        /// Modify printed text
        /// </summary>
        public string OutputMask { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispOutputMask); } set { DispatchUtility.SetProperty (Dispatcher, _dispOutputMask, value); } }
        /// <summary>
        /// True all objects in a page with same IDs are regarded once,other Ids are ignored, False all objects in a page are regarded once
        /// </summary>
        public bool ListPrefix { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispListPrefix); } set { DispatchUtility.SetProperty (Dispatcher, _dispListPrefix, value); } }
        /// <summary>
        /// True only one overlayable print list is created, False multiple overlayable print lists are created
        /// </summary>
        public bool ListPostfix { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispListPostfix); } set { DispatchUtility.SetProperty(Dispatcher, _dispListPostfix, value); } }
        /// <summary>
        /// Inner position and size rectangle in pixel on a 300 dpi resolution
        /// </summary>
        public string Position { get { return DispatchUtility.InvokeMember<string>(Dispatcher, _dispPosition); } }
        /// <summary>
        /// Inner position and size rectangle in pixel on a 300 dpi resolution
        /// </summary>
        public float Size { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispSize); } }
        /// <summary>
        /// Y-Position in mm
        /// </summary>
		public float YPosition { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispYPosition); } set { DispatchUtility.SetProperty (Dispatcher, _dispYPosition, value); } }
        /// <summary>
        /// X-Position in mm
        /// </summary>
		public float XPosition { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispXPosition); } set { DispatchUtility.SetProperty (Dispatcher, _dispXPosition, value); } }
        /// <summary>
        /// X-Size in mm
        /// </summary>
        public float XSize { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispXSize); } set { DispatchUtility.SetProperty (Dispatcher, _dispXSize, value); } }
        /// <summary>
        /// Y-Size in mm
        /// </summary>
		public float YSize { get { return DispatchUtility.GetProperty<float>(Dispatcher, _dispYSize); } set { DispatchUtility.SetProperty (Dispatcher, _dispYSize, value); } }
        /// <summary>
        /// Rectangle in mm
        /// </summary>
        public string Rect { get { return DispatchUtility.InvokeMember<string>(Dispatcher, _dispRect); } set { DispatchUtility.SetProperty(Dispatcher, _dispRect, value); } }

        internal TagHelper TagHelper { get { return _tagHelper ?? (_tagHelper = new TagHelper(this)); } }
        internal void SinkTagChanged() { _tagHelper = null; }

        protected override void Dispose(bool disposing)
        {
            if (_matrixInfo != null) { _matrixInfo.Dispose(); _matrixInfo = null; }
            if (_font != null) { _font.Dispose(); _font = null; }
            base.Dispose(disposing);
        }
	}
}
