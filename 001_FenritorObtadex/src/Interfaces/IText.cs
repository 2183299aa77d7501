/*
 * A drawable document text object whose content is a sequence of TextString runs, each of which
 * may carry its own font. The content can also hold variable references, embedded text objects and
 * line breaks. Insert methods place content at an index, and Append methods add it at the end.
 * Every optional font argument defaults to null, and layout follows the wrapping, hyphenation,
 * fit-to-frame, alignment, spacing and width settings.
 */
using System.Drawing;

namespace Fenritor.Obtadex.Interfaces;

public interface IText :
  IDocObject,
  IDrawPlugin,
  IDrawObject
{
  FontDisp Font { get; set; }

  string Value { get; set; }

  bool WordWrap { get; set; }

  bool WordHyphenation { get; set; }

  bool FitToFrame { get; set; }

  Alignment Alignment { get; set; }

  Variable VariableObject { get; set; }

  string VariableName { get; set; }

  int LineSpacing { get; set; }

  TextStrings Strings { get; }

  BackgroundMode BackMode { get; set; }

  VerticalAlignment VerticalAlignment { get; set; }

  bool FixedHeightAutoWidth { get; set; }

  int MinWidth { get; set; }

  int LineCount { get; set; }

  /// <summary>
  /// InsertString is declared to return a nullable TextString, while AppendString is declared to
  /// return a non-null one.
  /// </summary>
  TextString? InsertString(string strString, int index, FontDisp? font = null);

  void InsertTextObject(Text textObject, int index);

  void InsertVariable(Variable @var, int index, FontDisp font = null);

  void InsertCRLF(int index, FontDisp font = null);

  TextString AppendString(string strString, FontDisp? font = null);

  void AppendTextObject(Text textObject);

  void AppendVariable(Variable @var, FontDisp font = null);

  void AppendCRLF(FontDisp font = null);

  void Copy();

  void Paste(int index);
}
