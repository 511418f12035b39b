// App server stand-in, points ("积分"): one points account for every client, read at start from
// <data>/IntegralTotal.txt (the balance) and <data>/IntegralShop.txt (tab-separated: idItem, type, integral (price),
// remainCount; '#' starts a comment line; type 1 is real goods sent to a delivery address, any other type
// virtual goods sent to a game account). Consignees are kept in memory with ids the server assigns.
// After connect: 110 balance, 125 delivery addresses. 112 -> 113 shop page, 114/116 -> 115/117 delivery
// address add/modify, 118/120 -> 119/121 game account add/modify, 124 -> 124 game accounts,
// 122 -> 123 exchange, then 111 (actionType 1) with the new balance when points were spent.
using NetMsg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// Register builds one Integral whose balance, item list and consignee maps serve every app client,
/// and each handler locks that instance, so requests arriving on different client threads read and
/// change them one at a time. Real and virtual consignees draw their ids from the same counter
/// m_lNextId, so no id appears in both maps. An exchange checks stock first, then the consignee map
/// that matches the item's type, then the balance. Only when all three pass does it lower
/// remainCount and m_lTotal before replying. Balance and stock changes stay in memory, and the
/// class writes nothing back to the files.
/// </summary>
public class Integral
{
    private const int MaxNameLen = 32;
    private const int MaxPhoneLen = 20;
    private const int MaxAddrLen = 128;
    private const int MaxAccountLen = 32;
    private const int MaxConsigneeCount = 10;

    private long m_lTotal;
    private long m_lNextId = 1;
    private readonly List<IntegralShopItem> m_Items = new List<IntegralShopItem>();
    private readonly Dictionary<long, IntegralConsigneeReal> m_Real = new Dictionary<long, IntegralConsigneeReal>();
    private readonly Dictionary<long, IntegralConsigneeVirtual> m_Virtual = new Dictionary<long, IntegralConsigneeVirtual>();

    public static void Register(ServerHost host)
    {
        // A data folder without the points files (another area's) holds no points and no items.
        Integral state = new Integral();
        string strTotal = Path.Combine(host.DataDir, "IntegralTotal.txt");
        string strShop = Path.Combine(host.DataDir, "IntegralShop.txt");
        state.m_lTotal = File.Exists(strTotal) ? long.Parse(File.ReadAllText(strTotal).Trim()) : 0;
        foreach (string line in File.Exists(strShop) ? File.ReadAllLines(strShop) : new string[0])
        {
            string[] fields = line.Split('\t');
            if (line.StartsWith("#") || fields.Length < 4)
            {
                continue;
            }
            state.m_Items.Add(new IntegralShopItem { idItem = long.Parse(fields[0]), type = int.Parse(fields[1]), integral = int.Parse(fields[2]), remainCount = int.Parse(fields[3]) });
        }

        host.App.Connected += client =>
        {
            lock (state)
            {
                client.Send(110, new MsgTotalIntegral { totalIntegral = state.m_lTotal });
                MsgQueryIntegralConsigneeReal real = new MsgQueryIntegralConsigneeReal();
                real.consigneddInfo.AddRange(state.m_Real.Values);
                client.Send(125, real);
            }
        };
        host.App.On<MsgQueryIntegralShopItemC2S>(112, (client, query) =>
        {
            lock (state)
            {
                int nCount = Math.Max(1, query.countPerPage);
                MsgQueryIntegralShopItemS2C reply = new MsgQueryIntegralShopItemS2C();
                reply.pageIndex = query.pageIndex;
                reply.totalPage = (state.m_Items.Count + nCount - 1) / nCount;
                reply.items.AddRange(state.m_Items.Skip((query.pageIndex - 1) * nCount).Take(nCount));
                client.Send(113, reply);
            }
        });
        host.App.On<MsgAddIntegralConsigneeRealC2S>(114, (client, msg) =>
        {
            lock (state)
            {
                MsgAddIntegralConsigneeRealS2C reply = new MsgAddIntegralConsigneeRealS2C();
                IntegralConsigneeReal info = msg.consigneddInfo ?? new IntegralConsigneeReal();
                reply.rtCode = Len(info.name) > MaxNameLen ? MsgAddIntegralConsigneeRealS2C.returnCode.NameMoreThanMaxLen
                    : Len(info.phone) > MaxPhoneLen ? MsgAddIntegralConsigneeRealS2C.returnCode.PhoneMoreThanMaxLen
                    : Len(info.addr) > MaxAddrLen ? MsgAddIntegralConsigneeRealS2C.returnCode.AddrMoreThanMaxLen
                    : state.m_Real.Count >= MaxConsigneeCount ? MsgAddIntegralConsigneeRealS2C.returnCode.CountMoreThanMaxLen
                    : MsgAddIntegralConsigneeRealS2C.returnCode.Success;
                if (reply.rtCode == MsgAddIntegralConsigneeRealS2C.returnCode.Success)
                {
                    info.id = state.m_lNextId++;
                    state.m_Real[info.id] = info;
                    reply.consigneddInfo = info;
                }
                Send(client, 115, reply);
            }
        });
        host.App.On<MsgModifyIntegralConsigneeRealC2S>(116, (client, msg) =>
        {
            lock (state)
            {
                MsgModifyIntegralConsigneeRealS2C reply = new MsgModifyIntegralConsigneeRealS2C();
                IntegralConsigneeReal info = msg.consigneddInfo ?? new IntegralConsigneeReal();
                reply.rtCode = !state.m_Real.ContainsKey(info.id) ? MsgModifyIntegralConsigneeRealS2C.returnCode.ConsigneeNotExist
                    : Len(info.name) == 0 || Len(info.name) > MaxNameLen || Len(info.phone) == 0 || Len(info.phone) > MaxPhoneLen
                        || Len(info.addr) == 0 || Len(info.addr) > MaxAddrLen ? MsgModifyIntegralConsigneeRealS2C.returnCode.ConsigneeInvalid
                    : MsgModifyIntegralConsigneeRealS2C.returnCode.Success;
                if (reply.rtCode == MsgModifyIntegralConsigneeRealS2C.returnCode.Success)
                {
                    state.m_Real[info.id] = info;
                    reply.consigneddInfo = info;
                }
                Send(client, 117, reply);
            }
        });
        host.App.On<MsgAddIntegralConsigneeVirtualC2S>(118, (client, msg) =>
        {
            lock (state)
            {
                MsgAddIntegralConsigneeVirtualS2C reply = new MsgAddIntegralConsigneeVirtualS2C();
                IntegralConsigneeVirtual info = msg.consigneddInfo ?? new IntegralConsigneeVirtual();
                reply.rtCode = Len(info.passport_account) > MaxAccountLen ? MsgAddIntegralConsigneeVirtualS2C.returnCode.AccountMoreThanMaxLen
                    : state.m_Virtual.Values.Any(v => v.passport_account == info.passport_account && v.game_type == info.game_type)
                        ? MsgAddIntegralConsigneeVirtualS2C.returnCode.TwoConsigneeAccountNotRepeat
                    : MsgAddIntegralConsigneeVirtualS2C.returnCode.Success;
                if (reply.rtCode == MsgAddIntegralConsigneeVirtualS2C.returnCode.Success)
                {
                    info.id = state.m_lNextId++;
                    state.m_Virtual[info.id] = info;
                    reply.consigneddInfo = info;
                }
                Send(client, 119, reply);
            }
        });
        host.App.On<MsgModifyIntegralConsigneeVirtualC2S>(120, (client, msg) =>
        {
            lock (state)
            {
                MsgModifyIntegralConsigneeVirtualS2C reply = new MsgModifyIntegralConsigneeVirtualS2C();
                IntegralConsigneeVirtual info = msg.consigneddInfo ?? new IntegralConsigneeVirtual();
                reply.rtCode = !state.m_Virtual.ContainsKey(info.id) ? MsgModifyIntegralConsigneeVirtualS2C.returnCode.ConsigneeNotExist
                    : Len(info.passport_account) == 0 || Len(info.passport_account) > MaxAccountLen ? MsgModifyIntegralConsigneeVirtualS2C.returnCode.ConsigneeInvalid
                    : MsgModifyIntegralConsigneeVirtualS2C.returnCode.Success;
                if (reply.rtCode == MsgModifyIntegralConsigneeVirtualS2C.returnCode.Success)
                {
                    state.m_Virtual[info.id] = info;
                    reply.consigneddInfo = info;
                }
                Send(client, 121, reply);
            }
        });
        host.App.On<MsgQueryIntegralConsigneeVirtual>(124, (client, msg) =>
        {
            lock (state)
            {
                MsgQueryIntegralConsigneeVirtual reply = new MsgQueryIntegralConsigneeVirtual();
                reply.consigneddInfo.AddRange(state.m_Virtual.Values);
                client.Send(124, reply);
            }
        });
        host.App.On<MsgExchangeIntegralItemC2S>(122, (client, msg) =>
        {
            lock (state)
            {
                IntegralShopItem item = state.m_Items.FirstOrDefault(i => i.idItem == msg.itemId);
                bool bConsignee = item != null && (item.type == 1 ? state.m_Real.ContainsKey(msg.consigneeId) : state.m_Virtual.ContainsKey(msg.consigneeId));
                MsgExchangeIntegralItemS2C reply = new MsgExchangeIntegralItemS2C();
                reply.rtCode = item == null || item.remainCount <= 0 ? MsgExchangeIntegralItemS2C.returnCode.ExchangeIsSoldOut
                    : !bConsignee ? MsgExchangeIntegralItemS2C.returnCode.ConsigneeNotExisted
                    : state.m_lTotal < item.integral ? MsgExchangeIntegralItemS2C.returnCode.NotEnoughIntegral
                    : MsgExchangeIntegralItemS2C.returnCode.Success;
                if (reply.rtCode == MsgExchangeIntegralItemS2C.returnCode.Success)
                {
                    item.remainCount--;
                    state.m_lTotal -= item.integral;
                }
                Send(client, 123, reply);
                if (reply.rtCode == MsgExchangeIntegralItemS2C.returnCode.Success)
                {
                    client.Send(111, new MsgIntegralChange { actionType = 1, integral = -item.integral, totalIntegral = state.m_lTotal });
                }
            }
        });
    }

    // Sends a reply and logs its return code.
    private static void Send(AppClient client, short sMsgId, object reply)
    {
        client.Send(sMsgId, reply);
        ServerHost.Log("app client {0}: {1} {2}", client.Name, sMsgId, reply.GetType().GetProperty("rtCode").GetValue(reply));
    }

    private static int Len(string str)
    {
        return str == null ? 0 : str.Length;
    }
}
