/*
 * A collection of SharedLists items that can be edited in a dialog under a parent window handle,
 * reloaded and written back.
 */
using System;

namespace Fenritor.Obtadex.Interfaces;

public interface ISharedListsCollection : IObjectCollection<SharedLists>
{
  bool ShowDialog(IntPtr parent);

  void Refresh();

  bool Write();
}
