namespace Obsalin;

/// <summary>
/// One entry of the payload's images array. No member of it is read, so its keys are not bound.
/// </summary>
public class IndonetworkUserImages
{
}
