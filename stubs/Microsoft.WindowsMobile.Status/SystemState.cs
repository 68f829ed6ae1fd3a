// Stand-in for the Windows Mobile device API Microsoft.WindowsMobile.Status.SystemState, which
// can't be had off the device: only the owner name that the registration code reads, answered
// with this machine's user name.
using System;

namespace Microsoft.WindowsMobile.Status
{
	public static class SystemState
	{
		public static string OwnerName
		{
			get { return Environment.UserName; }
		}
	}
}
