/*
 * A named string value with a read-only data source kind and display text, a dialog editor under a
 * parent handle, a log-file flag and length settings.
 */
using System;

namespace Fenritor.Obtadex.Interfaces;

public interface IVariable
{
  string Name { get; set; }

  string Value { get; set; }

  DataSourceType DataSource { get; }

  string DisplayValue { get; }

  bool ShowDialog(IntPtr hParent);

  bool IncludeInLogFile { get; set; }

  int Length { get; set; }

  bool AutoLength { get; set; }
}
