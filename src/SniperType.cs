/// <summary>
/// Type of a _Constants field; no members yet.
/// </summary>
public enum SniperType
{
}
