/*
 * Event data for a document notification: the document's name as the application reports it.
 */
using System;

namespace Fenritor.Obtadex.Helpers;

public class DocumentEventArgs : EventArgs
{
	public string DocumentName { get; internal set; }
}
