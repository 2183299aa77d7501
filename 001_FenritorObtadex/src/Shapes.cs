using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class Shapes : IShapes, IEnumerable<Shape>, IEnumerable, IDisposableDispatcher, IDispatcher, IDispatchCollection<Shape>
    { 
        private IDispatch _iShapes;
        private readonly DocObjects _parent;
        private Document _doc;
        protected internal int _dispCount = 1;
        protected internal int _dispItem = 4;
        protected internal int _dispRemove = 5;
        private static int _dispAddLine = 257;
        private static int _dispAddOblique = 258;
        private static int _dispAddPolygon = 259;
        private static int _dispAddRectangle = 260;
        private static int _dispAddRoundRect = 261;
        private static int _dispAddEllipse = 262;

        private List<Shape> _shapesList = new List<Shape>();

        internal Shapes(DocObjects parent, Document doc, IDispatch obj)
        {
            _iShapes = obj;
            _parent = parent;
            _doc = doc;
        }

        

        /// <summary>
        /// Adds new <see cref="ShapeType.Line"/> shape with specified left, top, right and bottom bounds.
        /// </summary>
        /// <param name="left">Left position.</param>
        /// <param name="top">Top position.</param>
        /// <param name="right">Right position.</param>
        /// <param name="bottom">Bottom position.</param>
        /// <returns>Created shape object.</returns>
        public Shape AddLine(int left, int top, int right, int bottom)
        {
            var disp = DispatchUtility.InvokeMember<IDispatch>
                (_iShapes, _dispAddLine, new object[] { left, top, right, bottom });

            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Adds new <see cref="ShapeType.Oblique"/> shape with specified left, top, right and bottom bounds.
        /// </summary>
        /// <param name="left">Left position.</param>
        /// <param name="top">Top position.</param>
        /// <param name="right">Right position.</param>
        /// <param name="bottom">Bottom position.</param>
        /// <returns>Created shape object.</returns>
        public Shape AddOblique(int left, int top, int right, int bottom)
        {
            var disp = DispatchUtility.InvokeMember<IDispatch>
                (_iShapes, _dispAddOblique, new object[] { left, top, right, bottom });

            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Adds new <see cref="ShapeType.Polygon"/> shape with specified point list.
        /// </summary>
        /// <param name="points">One-dimensional array containing pairs of X and Y coordinates of polygon vertices in twips, in clockwise order.</param>
        /// <returns>Created shape object.</returns>
        public Shape AddPolygon(object points)
        {
            var disp = DispatchUtility.InvokeMember<IDispatch>
                (_iShapes, _dispAddPolygon, new object[] { points });

            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Adds new <see cref="ShapeType.Rectangle"/> shape with specified left, top, right and bottom bounds.
        /// </summary>
        /// <param name="left">Left position.</param>
        /// <param name="top">Top position.</param>
        /// <param name="right">Right position.</param>
        /// <param name="bottom">Bottom position.</param>
        /// <returns>Created shape object.</returns>
        public Shape AddRectangle(int left, int top, int right, int bottom)
        {
            var disp = DispatchUtility.InvokeMember<IDispatch>
                (_iShapes, _dispAddRectangle, new object[] {left, top, right, bottom});

            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Adds new <see cref="ShapeType.RoundRect"/> shape with specified left, top, right and bottom bounds.
        /// </summary>
        /// <param name="left">Left position.</param>
        /// <param name="top">Top position.</param>
        /// <param name="right">Right position.</param>
        /// <param name="bottom">Bottom position.</param>
        /// <param name="radius">Corner radius, in twips.</param>
        /// <returns>Created shape object.</returns>
        public Shape AddRoundRect(int left, int top, int right, int bottom, int radius)
        {
            var disp = DispatchUtility.InvokeMember<IDispatch>
                (_iShapes, _dispAddRoundRect, new object[] { left, top, right, bottom, radius });

            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Adds an <see cref="ShapeType.Ellipse"/> shape with specified left, top, right and bottom bounds.
        /// </summary>
        /// <param name="left">Left position.</param>
        /// <param name="top">Top position.</param>
        /// <param name="right">Right position.</param>
        /// <param name="bottom">Bottom position.</param>
        /// <returns>Created shape object.</returns>
        public Shape AddEllipse(int left, int top, int right, int bottom)
        {
            var disp = DispatchUtility.InvokeMember<IDispatch>
                (_iShapes, _dispAddEllipse, new object[] { left, top, right, bottom });

            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Remove shape by specified name.
        /// </summary>
        /// <param name="name">Name of specified shape.</param>
        public void Remove(string name)
        {
            if (!String.IsNullOrEmpty(name))
            {
                var disp = DispatchUtility.InvokeMember<IDispatch>(_iShapes, _dispItem, new object[] { name });

                if (disp != null)
                {
                    DispatchUtility.InvokeMember(_iShapes, _dispRemove, new object[] { name });
                    RemoveByDispatch(disp);
                }
            }
        }

        /// <summary>
        /// Remove shape by specified index.
        /// </summary>
        /// <param name="index">Index of specified shape.</param>
        public void Remove(int index)
        {
            if (index >= 0 && index < Count)
            {
                var disp = DispatchUtility.InvokeMember<IDispatch>(_iShapes, _dispItem, new object[] { (index + 1) });

                if (disp != null)
                {
                    DispatchUtility.InvokeMember(_iShapes, _dispRemove, new object[] { (index + 1) });
                    RemoveByDispatch(disp);
                }
            }
        }

        /// <summary>
        /// Gets the number of shapes in the collection.
        /// </summary>
        public virtual short Count => DispatchUtility.GetProperty<short>(_iShapes, _dispCount);

        /// <summary>
        /// Gets the parent object.
        /// </summary>
        public DocObjects Parent => _parent;

        

        /// <summary>
        /// Gets the IDispatch associated with the collection.
        /// </summary>
        public IDispatch Dispatcher => _iShapes;

        /// <summary>
        /// Indicates whether or not the shapes has been disposed.
        /// </summary>
        public bool IsDisposed { get; protected set; }

        /// <summary>
        /// Gets element item by specified name.
        /// </summary>
        /// <param name="name">Name of specified element.</param>
        public Shape this[string name]
        {
            get
            {
                var disp = DispatchUtility.InvokeMember<IDispatch>
                (_iShapes, _dispItem, new object[] { name });

                if (disp == null)
                {
                    return null;
                }

                return ResolveByDispatch(disp);
            }
        }

        /// <summary>
        /// Gets shape by index.
        /// </summary>
        /// <param name="index">Index of shape.</param>
        public Shape this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    return null;
                }

                var disp = DispatchUtility.InvokeMember<IDispatch>(_iShapes, _dispItem, new object[] { (index + 1) });

                if (disp == null)
                {
                    return null;
                }

                return ResolveByDispatch(disp);
            }
        }

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        internal virtual void Dispose()
        {
            if (IsDisposed) return;

            foreach (Shape item in _shapesList)
            {
                (item as IDisposableDispatcher)?.Dispose();
            }

            _shapesList.Clear();

            if (null != _iShapes) {
                if (System.Runtime.InteropServices.Marshal.IsComObject(_iShapes)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_iShapes);
                _iShapes = null;
            }
            IsDisposed = true;
        }

        public IEnumerator<Shape> GetEnumerator()
        {
            short count = Count;
            for (int i = 0; i < count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            short count = Count;

            for (int i = 0; i < count; i++)
            {
                yield return this[i];
            }
        }

        Shape IDispatchCollection<Shape>.ResolveByDispatch(IDispatch disp)
        {
            return ResolveByDispatch(disp);
        }

        internal Shape ResolveByDispatch(IDispatch disp)
        {
            return DispatchCollectionHelper.ResolveByDispatch(
                this, _shapesList, disp, () => new Shape(this, _doc, disp));
        }

        void IDispatchCollection<Shape>.RemoveByDispatch(IDispatch disp, bool bDispose)
        {
            RemoveByDispatch(disp, bDispose);
        }

        internal void RemoveByDispatch(IDispatch disp, bool bDispose = true)
        {
            DispatchCollectionHelper.RemoveByDispatch(this, _shapesList, disp, bDispose);
        }
    }
}
