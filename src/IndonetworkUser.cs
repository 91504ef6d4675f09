/*
 * Wraps a single IndonetworkUserData under the property data, which stays null until assigned.
 */
using System.Diagnostics;

namespace Obsalin;

public class IndonetworkUser
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private IndonetworkUserData userData;

	public IndonetworkUserData data
	{
		get
		{
			return userData;
		}
		set
		{
			userData = value;
		}
	}
}
