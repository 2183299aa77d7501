/*
 * A named list of string entries with a default value that can be edited in a dialog, reloaded and
 * written back.
 */
using System;

namespace Fenritor.Obtadex.Interfaces;

public interface ISharedLists
{
  int Count { get; }

  string Name { get; set; }

  string DefaultValue { get; set; }

  bool ShowDialog(IntPtr parent);

  void Refresh();

  bool Write();

  /// <summary>
  /// Both Add and the int indexer are declared to return a nullable SharedList.
  /// </summary>
  SharedList? Add(string sValue);

  void Remove(string sValue);

  SharedList? this[int lValue] { get; }
}
