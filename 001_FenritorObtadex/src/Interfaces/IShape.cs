/*
 * A drawn shape with line width, back mode and a read-only Closed flag; its outline points are
 * read and written as an untyped Array.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IShape : IDocObject, IDrawPlugin, IDrawObject
    {
        int LineWidth { get; set; }
        bool Closed { get; }
        int BackMode { get; set; }
        Array GetPoints();
        void SetPoints(Array pts);
    }
}
