/*
 * Event data for the report at the end of a print job: the pages and labels printed.
 */
using System;

namespace Fenritor.Obtadex.Helpers;

public class EndPrintingReportEventArgs : EventArgs
{
	public int Pages { get; internal set; }

	public int Labels { get; internal set; }
}
