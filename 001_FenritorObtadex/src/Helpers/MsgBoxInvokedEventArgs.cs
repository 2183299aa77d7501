/*
 * Event data for a message box the application showed: its result, its code and its message.
 */
using System;

namespace Fenritor.Obtadex.Helpers;

public class MsgBoxInvokedEventArgs : EventArgs
{
	public int Result { get; internal set; }

	public int Code { get; internal set; }

	public string Message { get; internal set; }
}
