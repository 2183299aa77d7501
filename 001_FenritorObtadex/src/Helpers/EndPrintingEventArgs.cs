/*
 * Event data for the end of a print job: the reason the job ended.
 */
using System;

namespace Fenritor.Obtadex.Helpers;

public class EndPrintingEventArgs : EventArgs
{
	public EndPrintingReason Reason { get; internal set; }
}
