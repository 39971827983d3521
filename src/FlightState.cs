/// <summary>
/// Declares no named values; a variable of it holds zero.
/// </summary>
public enum FlightState
{
}
