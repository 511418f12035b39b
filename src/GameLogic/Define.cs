namespace GameLogic
{
    /// <summary>The ids of the hero's talent attributes (HeroData.GetTalenAddattr).</summary>
    public class Define
    {
        public const int ATTR_ID_ADD_MAX_ATK = 1;
        public const int ATTR_ID_ADD_DEF = 2;
        public const int ATTR_ID_ADD_MAX_MAGICATK = 3;
        public const int ATTR_ID_ADD_MAX_MAGICDEF = 4;
    }
}
