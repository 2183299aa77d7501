/*
 * Event data for the progress of a print job: the percent done and a settable Cancel that goes
 * back to the application.
 */
using System;

namespace Fenritor.Obtadex.Helpers;

public class ProgressPrintingEventArgs : EventArgs
{
	public short Percent { get; internal set; }

	public bool Cancel { get; set; }
}
