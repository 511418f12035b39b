namespace LG.ProtobufInterface
{
    /// <summary>The actions of the guild message (CppMsgSyndicate.usAction).</summary>
    public class Msgsyndicate
    {
        public enum Syndicateaction
        {
            // The guild's name, in szBufs[0], for the player idTarget.
            syndicate = 1,
        }
    }
}
