/// <summary>
/// Holds the baggage-simulation switch, which GameScene sets at construction.
/// </summary>
public class GameController : Singleton<GameController>
{
    public bool disableBaggageSimulation;
}
