/*
 * Plain records for a consignee: a real one holding name, phone and address, and a virtual one
 * holding account, game, region and server ids.
 */
namespace AppLogic.MainScene.ScoreMall
{
    public class ConsigneeRealData
    {
        public long id;
        public string name;
        public string phone;
        public string addr;
    }

    public class ConsigneeVirtualData
    {
        public long id;
        public string passport_account;
        public int game_type;
        public int region_id;
        public int server_id;
    }
}
