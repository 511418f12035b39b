namespace Protocol
{
    /// <summary>The attribute types of the guild contribution message (CppMsgSynProfferAttrib).</summary>
    public class Msgsynprofferattrib
    {
        public enum Eatyprofferattrib
        {
            // Battle, money, education and pet contributions follow it in that order.
            nattributetypeprofferbattle = 1,
            // E-money and build contributions follow it in that order.
            nattributetypeemoneyprofferbattle = 5,
        }
    }
}
