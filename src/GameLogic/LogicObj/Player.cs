/*
 * Plain data holder for one player's id, name, face, sex and nobility rank.
 */
namespace GameLogic.LogicObj
{
    public class Player
    {
        public uint   m_id;
        public string m_PlayerName;
        public uint   m_nFace;
        public uint   m_nSex;
        public uint   m_ucNobilityRank;
    }
};
