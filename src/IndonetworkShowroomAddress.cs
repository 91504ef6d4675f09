namespace Obsalin;

/// <summary>
/// The payload's showroom_address object. No member of it is read, so its keys are not bound.
/// </summary>
public class IndonetworkShowroomAddress
{
}
