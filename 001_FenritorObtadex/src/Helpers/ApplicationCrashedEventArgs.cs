/*
 * Event data for a crash notification: the stored exception and a settable process id.
 */
using System;
using System.Runtime.CompilerServices;

namespace Fenritor.Obtadex.Helpers;

public class ApplicationCrashedEventArgs : EventArgs
{
	public Exception Exception { get; internal set; }

	public int PID { get; set; }
}
