namespace LG.ProtobufInterface
{
    /// <summary>The actions of the guild message (CppMsgSyndicate.usAction).</summary>
    public class Msgsyndicate
    {
        public enum Syndicateaction
        {
            // The name, in szBufs[0], of the guild idTarget.
            syndicate = 1,
        }
    }
}
