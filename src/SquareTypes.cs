/// <summary>
/// Declares no named values; default(SquareTypes) and casts from int still work.
/// </summary>
public enum SquareTypes
{
}
