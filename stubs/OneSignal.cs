// Stand-in for the OneSignal push plug-in, not the service: only the types that OneSignalPlatform names.
using System.Collections.Generic;

public class OneSignal
{
	public enum LOG_LEVEL { }

	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);
}
