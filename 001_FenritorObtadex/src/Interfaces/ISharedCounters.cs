/*
 * A collection of SharedCounter items that can be edited in a dialog under a parent window handle,
 * reloaded and written back.
 */
using System;

namespace Fenritor.Obtadex.Interfaces;

public interface ISharedCounters : IObjectCollection<SharedCounter>
{
  bool ShowDialog(IntPtr hParent);
  void Refresh();
  bool Write();
}
