/*
 * Event data for a paused print job: the reason of the pause and a settable Cancel that goes back
 * to the application.
 */
using System;

namespace Fenritor.Obtadex.Helpers;

public class PausedPrintingEventArgs : EventArgs
{
	public PausedPrintingReason Reason { get; internal set; }

	public bool Cancel { get; set; }
}
