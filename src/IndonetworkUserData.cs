/*
 * Carries one user record as plain fields. The public property names are lower-case snake_case,
 * such as has_phone and is_phone_visible, unlike the camel-case fields behind them. Each property
 * passes straight through to its field, with no validation, defaults or derived values.
 * Reference-typed members therefore stay null until set.
 */
using System.Diagnostics;

namespace Obsalin;

public class IndonetworkUserData
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string aboutText;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isAnonymous;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool hasPhone;

	/// <summary>
	/// An int defaults to 0, so a record whose id was never assigned cannot be told apart from one
	/// with id 0.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int userId;

	/// <summary>
	/// Null and an empty array mean different things to a caller that loops over images, so both
	/// need handling.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private IndonetworkUserImages[] userImages;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isBanned;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isBusiness;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isPhoneVisible;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string language;

	/// <summary>
	/// Typed as object, so whatever value is assigned is kept as is. A reader must check its
	/// runtime type before using it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private object userLocations;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string userName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool nameProvided;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string phoneNumber;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private IndonetworkShowroomAddress showroomAddress;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string verificationStatus;

	public string about
	{
		get
		{
			return aboutText;
		}
		set
		{
			aboutText = value;
		}
	}

	public bool anonymous
	{
		get
		{
			return isAnonymous;
		}
		set
		{
			isAnonymous = value;
		}
	}

	/// <summary>
	/// has_phone is stored apart from phone and is_phone_visible, and nothing links them. has_phone
	/// can be true while phone is null or empty.
	/// </summary>
	public bool has_phone
	{
		get
		{
			return hasPhone;
		}
		set
		{
			hasPhone = value;
		}
	}

	public int id
	{
		get
		{
			return userId;
		}
		set
		{
			userId = value;
		}
	}

	public IndonetworkUserImages[] images
	{
		get
		{
			return userImages;
		}
		set
		{
			userImages = value;
		}
	}

	public bool is_banned
	{
		get
		{
			return isBanned;
		}
		set
		{
			isBanned = value;
		}
	}

	public bool is_business
	{
		get
		{
			return isBusiness;
		}
		set
		{
			isBusiness = value;
		}
	}

	public bool is_phone_visible
	{
		get
		{
			return isPhoneVisible;
		}
		set
		{
			isPhoneVisible = value;
		}
	}

	public string lang
	{
		get
		{
			return language;
		}
		set
		{
			language = value;
		}
	}

	public object locations
	{
		get
		{
			return userLocations;
		}
		set
		{
			userLocations = value;
		}
	}

	public string name
	{
		get
		{
			return userName;
		}
		set
		{
			userName = value;
		}
	}

	public bool name_provided
	{
		get
		{
			return nameProvided;
		}
		set
		{
			nameProvided = value;
		}
	}

	public string phone
	{
		get
		{
			return phoneNumber;
		}
		set
		{
			phoneNumber = value;
		}
	}

	public IndonetworkShowroomAddress showroom_address
	{
		get
		{
			return showroomAddress;
		}
		set
		{
			showroomAddress = value;
		}
	}

	public string verification_status
	{
		get
		{
			return verificationStatus;
		}
		set
		{
			verificationStatus = value;
		}
	}
}
