/*
 * Keeps the last exception raised by an automation call and lets subscribers hear about it through
 * the static ApplicationCrashed event. The event's sender is always null.
 */
using System;
using System.Runtime.CompilerServices;

namespace Fenritor.Obtadex.Helpers;

public static class ApplicationStatus
{
	public static Exception LastException { get; internal set; }

	public static event EventHandler<ApplicationCrashedEventArgs> ApplicationCrashed;

	public static void InvokeApplicationCrash()
	{
		ApplicationStatus.ApplicationCrashed?.Invoke(null, new ApplicationCrashedEventArgs
		{
			Exception = ApplicationStatus.LastException
		});
	}
}
