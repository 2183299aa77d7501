/*
 * One text run with data, back and fore colors, an optional font and a variable name, comparable
 * for equality with another TextString.
 */
using System;
using System.Drawing;

namespace Fenritor.Obtadex.Interfaces;

public interface ITextString : IEquatable<TextString>
{
  FontDisp? Font { get; set; }

  Color BackColor { get; set; }

  Color ForeColor { get; set; }

  string Data { get; set; }

  string VariableName { get; set; }
}
