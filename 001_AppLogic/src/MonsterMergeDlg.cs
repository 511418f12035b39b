/// <summary>
/// The pet merge window: the main pet and the sacrifice chosen from the bag, for a normal merge, a god
/// merge or a merge into the beast soul.
/// </summary>
public class MonsterMergeDlg : GUIBaseWindow
{
    public enum eCheckState
    {
        CHECK_MAIN = 0,
        CHECK_GOD,
        CHECK_PET,
    }

    public enum eFlushState
    {
        FLUSH_GRID_NONE = 0,
        FLUSH_GRID_MAIN,
        FLUSH_GRID_SUB,
    }

    public enum FlushType
    {
        Flush_PetPackage = 0,
        FLush_RebuildEudGrow,
        FLush_RebuildEudGrowGod,
        FLush_RebuildEudBeastSoul,
    }

    public struct NoticeInfo
    {
        public FlushType nType;
        public int nData;
    }

    public eCheckState m_eCheckState;

    // The main pet chosen, null before one is.
    public Item m_MainPet;
}
