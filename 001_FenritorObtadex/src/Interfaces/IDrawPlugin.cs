/*
 * Adds to IDrawObject the operations of an editable drawn object: moving, bounding and z-order
 * changes, a settings dialog over a parent window, a preview as bytes, property access by index or
 * by ID, font lookup, and Refresh.
 */
using System;
using System.Drawing;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IDrawPlugin : IDrawObject
    {
        int PropertyCount { get; }
        string Data { get; set; }
        string DataSourceNames { get; set; }
        enumLayers Layers { get; set; }
        void Move(int x, int y);
        void MoveToTop();
        void MoveToBottom();
        /// <summary>
        /// Bound takes the left, top, right and bottom edges, while Move takes an x and y position.
        /// </summary>
        void Bound(int left, int top, int right, int bottom);
        bool ShowDialog(IntPtr hParent);
        byte[] GetPreview(bool bColor, int nPercent);
        DocObjectProperty GetProperty(int index);
        DocObjectProperty GetPropertyID(enumIDocPropertiesID id);
        Font GetFont(int index);
        void Refresh();
    }
}
