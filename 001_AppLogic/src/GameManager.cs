using Network;

/// <summary>
/// The embedded game client's top: its network to the game server and the login state.
/// </summary>
public class GameManager
{
    public NetWorkLogic gameNetwork;

    // True while logging in to the game: the game network traces the messages it receives.
    public bool IsDoingLoginGame;

    // The versions (regions) of the game that the player chooses from.
    public ServerConfigXML serverConfigXML = new ServerConfigXML();
}
