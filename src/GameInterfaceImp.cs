/// <summary>
/// The game's callback object, handed to the platform SDK by GameContext.
/// </summary>
public class GameInterfaceImp : GameInterface
{
}
