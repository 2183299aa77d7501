/*
 * Presents one drawn shape as a .NET object by forwarding each property and method to the wrapped
 * IDispatch object through DispatchUtility, keyed by a fixed member id per operation. The parent
 * Shapes collection and owning Document are captured at construction, and point data crosses in
 * both directions as an untyped Array.
 */
using System;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class Shape : DocObject, IShape
    {

        /// <summary>
        /// Member ids are static fields shared by every Shape instance, and each one picks the
        /// member invoked on the wrapped object.
        /// </summary>
        private static int _dispLineWidth = 0x101;
        private static int _dispSetPoints = 0x102;
        private static int _dispGetPoints = 0x103;
        private static int _dispClosed = 0x104;
        private static int _dispBackMode = 0x105;

        private readonly Shapes _parent;
        private Document _doc;

        internal Shape(Shapes parent, Document doc, IDispatch obj) : base(obj)
        {
            _parent = parent;
            _doc = doc;
        }

        public Shapes Parent
        {
            get { return _parent; }
        }

        public int LineWidth
        {
            get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispLineWidth); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispLineWidth, value); }
        }

        public bool Closed
        {
            get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispClosed); }
        }

        public int BackMode
        {
            get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispBackMode); }
            set { DispatchUtility.SetProperty(Dispatcher, _dispBackMode, value); }
        }

        /// <summary>
        /// The invoke result is cast with "as", so a result that is not an Array yields null rather
        /// than an exception.
        /// </summary>
        public Array GetPoints()
        {
            return DispatchUtility.InvokeMember<object>(Dispatcher, _dispGetPoints) as Array;
        }

        public void SetPoints(Array points)
        {
            DispatchUtility.InvokeMember<object>(Dispatcher, _dispSetPoints, points);
        }
    }
}
