/// <summary>
/// Vehicle kind given to a LevelLoader; the Coach scene sets Bus.
/// </summary>
public enum VehicleType
{
    Bus
}
