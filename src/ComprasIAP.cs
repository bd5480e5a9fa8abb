/// <summary>
/// In-app purchases hook. The game asks it nothing yet; it is only created at start, and nothing
/// here is ever bought.
/// </summary>
public class ComprasIAP
{
}
