/// <summary>
/// Analytics service hook. The game sends it nothing yet; it is only created at start.
/// </summary>
public class AnaliticsController
{
}
