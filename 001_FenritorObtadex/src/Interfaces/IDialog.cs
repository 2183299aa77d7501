/*
 * A dialog identified by Type and shaped by Attributes; Show opens it over a parent window handle
 * and returns a DialogResult.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IDialog
    {
        DialogType Type { get; }
        DialogAttributes Attributes { get; set; }
        DialogResult Show(IntPtr parent);
    }
}
