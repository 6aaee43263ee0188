/// <summary>
/// Declares no named values; only default or int casts give a value.
/// </summary>
public enum TypeOfChicken
{
}
