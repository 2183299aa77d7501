/*
 * The shared placement and appearance contract for anything drawn on a label: integer position,
 * size and margins, anchor point and rotation, colours as System.Drawing.Color, and flags for
 * locking, visibility and printing.
 */
using System;
using System.Drawing;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IDrawObject
    {
        int Left { get; set; }
        int Top { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        string Name { get; set; }
        DocObjectType Type { get; }
        bool Locked { get; set; }
        /// <summary>
        /// Printability is set either through the plain Printable flag or through the extended
        /// PrintableEx mode together with PrintableExVarName.
        /// </summary>
        bool Printable { get; set; }
        string PrintableExVarName { get; set; }
        enumPrintableEx PrintableEx { get; set; }
        AnchorPointPosition AnchorPoint { get; set; }
        RotationAngle Rotation { get; set; }
        Color BackColor { get; set; }
        Color ForeColor { get; set; }
        bool Visible { get; set; }
        int MarginLeft { get; set; }
        int MarginRight { get; set; }
        int MarginTop { get; set; }
        int MarginBottom { get; set; }
    }
}
