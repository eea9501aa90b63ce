/// <summary>
/// The engines behind the first one follow their waypoints the same way, and nothing steers them.
/// </summary>
public class waypoints2 : waypoints
{
}
