/*
 * A collection of SharedFree items that can be edited in a dialog under a parent window handle,
 * reloaded and written back.
 */
using System;

namespace Fenritor.Obtadex.Interfaces;

public interface ISharedFrees : IObjectCollection<SharedFree>
{
  bool ShowDialog(IntPtr hParent);
  void Refresh();
  bool Write();
}
