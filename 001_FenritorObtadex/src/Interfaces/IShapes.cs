/*
 * An enumerable collection of Shape objects that can be looked up or removed by string key or by
 * integer index, and grown through one add method per shape kind.
 */
using System.Collections.Generic;

namespace Fenritor.Obtadex.Interfaces;

public interface IShapes : IEnumerable<Shape>
{
    short Count { get; }

    Shape this[string key] { get; }

    Shape this[int index] { get; }

    void Remove(string key);

    void Remove(int index);

    Shape AddLine(int left, int top, int right, int bottom);

    Shape AddOblique(int left, int top, int right, int bottom);

    /// <summary>
    /// Unlike the other add methods, AddPolygon takes only a key object and no bounding
    /// coordinates.
    /// </summary>
    Shape AddPolygon(object key);

    Shape AddRectangle(int left, int top, int right, int bottom);

    Shape AddRoundRect(int left, int top, int right, int bottom, int radius);

    Shape AddEllipse(int left, int top, int right, int bottom);
}
