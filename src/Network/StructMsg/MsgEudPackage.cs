/*
 * Builds pet storage and incubator requests, sends them to the game server under the EUDPACKAGE
 * message id, and applies the server's replies to the hero's local item containers. Each sender
 * fills ucAction (what to do), ucType (which container kind) and id (an npc or hero id). Replies
 * come back through HandleStructMsg once RegisterHandler has run. The handler branches on ucAction
 * and then on ucType, turns entries of setEudInfo into Items through FlashInfo, updates the
 * matching container and broadcasts a MonsterPackage refresh notice.
 */
using ProtoBuf;
using System.IO;

namespace Network.StructMsg
{
	public class MsgEudPackage
	{
		/// <summary>
		/// These values go out as ucType; the handler tests the raw numbers 50, 110, 70 and 138,
		/// which are STORAGE, STORAGE_VIP, EUD_BROOD_PACKAGE and USERFREEZEEUD_STORAGE here.
		/// </summary>
		public enum type
		{
			MSGPACKAGE_TYPE_EUDEMON_BROODER = 40,
			MSGPACKAGE_TYPE_EUDEMON_STORAGE = 50,
			MSGPACKAGE_TYPE_EUD_BROOD_PACKAGE = 70,
			MSGPACKAGE_TYPE_EUDEMON_TRUSTEESHIP = 90,
			MSGPACKAGE_TYPE_EUDEMON_STORAGE_VIP = 110,
			MSGPACKAGE_TYPE_USERFREEZEEUD_STORAGE = 138,
			MSGPACKAGE_TYPE_ORPHAN = 140,
			MSGPACKAGE_TYPE_CHILDREN_DEL = 141,
			MSGPACKAGE_TYPE_CNNGOD_END_RAWDATA = 142,
			MSGPACKAGE_TYPE_SEAL_EUDEMON = 143,
			MSGPACKAGE_TYPE_QUERY_SEAL_EUDEMON_BY_TRADE = 144
		}

		/// <summary>
		/// Members are numbered from 0 in order, so each ordinal is a ucAction code: QUERYLIST 0,
		/// CHECKIN 1, CHECKOUT 2, QUERYLIST2 3, PACKAGE_SIZE 7, and the pigeon info query 13.
		/// </summary>
		public enum actionType
		{
			MSGEUDPACKAGE_QUERYLIST,
			MSGEUDPACKAGE_CHECKIN,
			MSGEUDPACKAGE_CHECKOUT,
			MSGEUDPACKAGE_QUERYLIST2,
			MSGPACKAGE_OPERATE,
			MSGPACKAGE_OPERATE2,
			MSGPACKAGE_EXCHGEGG,
			MSGPACKAGE_PACKAGE_SIZE,
			MSGPACKAGE_SPENDEMONEY_STATUS,
			MSGPACKAGE_CHECKIDCARD,
			MSGPACKAGE_TELLPACKSIZE,
			MSGPACKAGE_BATCHHATCH_IDENT_NUM,
			MSGPACKAGE_EUD_REBORNTIME_QUERYLIST,
			MSGPACHAGE_PIGEON_MONSTER_INFO,
			MSGEUDPACKAGE_QUERY_PAGE,
			MSGPACKAGE_QUERY
		}

		/// <summary>
		/// The senders below use this same message id, so their replies are handled by
		/// HandleStructMsg.
		/// </summary>
		public static void RegisterHandler()
		{
			MySingleton<CppInterface.CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgEudPackage>((int)CppInterface.CppMsgId._CppMsg_GameServer_EUDPACKAGE, HandleStructMsg);
		}

		/// <summary>
		/// Sends action 0 for one container type at an npc; case 0 of HandleStructMsg applies the
		/// reply.
		/// </summary>
		public static void SendQueryList(uint npcid, uint type)
		{
			CppMsg.CppMsgEudPackage cppMsgEudPackage = new CppMsg.CppMsgEudPackage();
			cppMsgEudPackage.ucAction = 0u;
			cppMsgEudPackage.ucType = type;
			cppMsgEudPackage.id = npcid;
			MySingleton<CppInterface.CppMsgSender>.Instance.Send(cppMsgEudPackage, CppInterface.CppMsgId._CppMsg_GameServer_EUDPACKAGE);
		}

		/// <summary>
		/// Returns 0 once the request is sent. It returns 2 or 3 and sends nothing when a local
		/// check fails: 2 for a children item whose study flag is 1, and 3 for a soul main pet
		/// while the hero's DetoryTime is above zero. The checks run in this order, so an item that
		/// fails both returns 2.
		/// </summary>
		public static uint CheckInItem(Item item, uint type, uint npcId)
		{
			if (item.IsChildren() && item.GetStudyFlag() == 1)
			{
				return 2u;
			}
			if (item.IsSouldMainPet && Singleton<GameManager>.Get().heroDataPool.DetoryTime > 0)
			{
				return 3u;
			}
			CppMsg.CppMsgEudPackage cppMsgEudPackage = new CppMsg.CppMsgEudPackage();
			cppMsgEudPackage.ucAction = 1u;
			cppMsgEudPackage.ucType = type;
			cppMsgEudPackage.id = npcId;
			cppMsgEudPackage.idItem = item.m_id;
			MySingleton<CppInterface.CppMsgSender>.Instance.Send(cppMsgEudPackage, CppInterface.CppMsgId._CppMsg_GameServer_EUDPACKAGE);
			return 0u;
		}

		/// <summary>
		/// Only uType 50 or 110 resolves a container. Any other type, a missing container for that
		/// npc, or an item id that is not in it means nothing is sent.
		/// </summary>
		public static void CheckOutItem(uint idItem, uint uType, uint npcId)
		{
			ItemContainer itemContainer = null;
			if (uType == 50 || uType == 110)
			{
				itemContainer = Singleton<GameManager>.Instance.heroDataPool.GetEudItemContainer(npcId);
			}
			if (itemContainer == null)
			{
				return;
			}
			// The item is looked up first, so only an item the client already holds in that npc's
			// storage is requested.
			Item itemById = itemContainer.GetItemById(idItem);
			if (itemById == null)
			{
				return;
			}
			CppMsg.CppMsgEudPackage cppMsgEudPackage = new CppMsg.CppMsgEudPackage();
			cppMsgEudPackage.ucAction = 2u;
			cppMsgEudPackage.ucType = uType;
			cppMsgEudPackage.id = npcId;
			cppMsgEudPackage.idItem = itemById.m_id;
			cppMsgEudPackage.dwData = 0u;
			MySingleton<CppInterface.CppMsgSender>.Instance.Send(cppMsgEudPackage, CppInterface.CppMsgId._CppMsg_GameServer_EUDPACKAGE);
		}

		/// <summary>
		/// Sends the same action-0 query as SendQueryList, but id carries the hero's id instead of
		/// an npc id.
		/// </summary>
		public static void QueryEudBrood(uint uType, uint idHero)
		{
			CppMsg.CppMsgEudPackage cppMsgEudPackage = new CppMsg.CppMsgEudPackage();
			cppMsgEudPackage.ucAction = 0u;
			cppMsgEudPackage.ucType = uType;
			cppMsgEudPackage.id = idHero;
			MySingleton<CppInterface.CppMsgSender>.Instance.Send(cppMsgEudPackage, CppInterface.CppMsgId._CppMsg_GameServer_EUDPACKAGE);
		}

		/// <summary>
		/// Sends a check-in without CheckInItem's local checks and has no return code.
		/// </summary>
		public static void CheckInEudItem(uint uType, uint idHero, uint idItem)
		{
			CppMsg.CppMsgEudPackage cppMsgEudPackage = new CppMsg.CppMsgEudPackage();
			cppMsgEudPackage.ucAction = 1u;
			cppMsgEudPackage.id = idHero;
			cppMsgEudPackage.ucType = uType;
			cppMsgEudPackage.idItem = idItem;
			MySingleton<CppInterface.CppMsgSender>.Instance.Send(cppMsgEudPackage, CppInterface.CppMsgId._CppMsg_GameServer_EUDPACKAGE);
		}

		/// <summary>
		/// Sends a check-out keyed by the hero's id, with no local lookup and no limit on uType,
		/// unlike CheckOutItem.
		/// </summary>
		public static void CheckOutEudItem(uint uType, uint idHero, uint idItem)
		{
			CppMsg.CppMsgEudPackage cppMsgEudPackage = new CppMsg.CppMsgEudPackage();
			cppMsgEudPackage.ucAction = 2u;
			cppMsgEudPackage.id = idHero;
			cppMsgEudPackage.ucType = uType;
			cppMsgEudPackage.idItem = idItem;
			MySingleton<CppInterface.CppMsgSender>.Instance.Send(cppMsgEudPackage, CppInterface.CppMsgId._CppMsg_GameServer_EUDPACKAGE);
		}

		/// <summary>
		/// Asks for the pet linked in a pigeon (action 13); the answer opens its tip.
		/// </summary>
		public static void QueryPigeonMonsterInfo(uint idItem)
		{
			// Only idItem is set here; ucType and id are not assigned.
			CppMsg.CppMsgEudPackage cppMsgEudPackage = new CppMsg.CppMsgEudPackage();
			cppMsgEudPackage.ucAction = 13u;
			cppMsgEudPackage.idItem = idItem;
			MySingleton<CppInterface.CppMsgSender>.Instance.Send(cppMsgEudPackage, CppInterface.CppMsgId._CppMsg_GameServer_EUDPACKAGE);
		}

		/// <summary>
		/// Branches on ucAction; any action not listed below is ignored. Inside each case, ucType
		/// picks the container.
		/// </summary>
		private static void HandleStructMsg(CppMsg.CppMsgEudPackage msg)
		{
			switch ((int)msg.ucAction)
			{
			case 13:
				SetPigeonMonsterInfo(msg);
				break;
			// Actions 0 and 3 share this code: incubator lists are appended item by item, and
			// storage lists go through SetRepoMonsterInfo.
			case 0:
			case 3:
				if (msg.ucType == 70)
				{
					HeroData heroDataPool = Singleton<GameManager>.Instance.heroDataPool;
					ItemContainer itemContainer = heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_EUDBROODPACKAGE);
					// The loop count comes from usSize, while FlashInfo reads setEudInfo[j], so
					// usSize must not exceed that list's length.
					for (int j = 0; j < msg.usSize; j++)
					{
						Item item = FlashInfo(j, msg);
						itemContainer.AddItem(item);
					}
					// Only one incubator refresh is broadcast, after the whole list has been
					// added.
					GameMonsterPackageMain.NoticeInfo arg = default(GameMonsterPackageMain.NoticeInfo);
					arg.nType = GameMonsterPackageMain.FlushType.Flush_WndBrood;
					MessageHelper.Broadcast(MessageName.MonsterPackage, arg);
				}
				else if (msg.ucType == 50 || msg.ucType == 110)
				{
					SetRepoMonsterInfo(msg);
				}
				break;
			case 1:
				// A usSize of 0 leaves every container unchanged and broadcasts nothing.
				if (msg.usSize == 0)
				{
					break;
				}
				if (msg.ucType == 50 || msg.ucType == 110)
				{
					// The stored pet leaves the bag.
					Singleton<GameManager>.Instance.heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_PET).DelItemById(msg.idItem);
					SetRepoMonsterInfo(msg);
				}
				else
				{
					// Only incubator replies (type 70) with at least one entry go on; other types
					// stop here.
					if (msg.ucType != 70 || msg.setEudInfo.Count <= 0)
					{
						break;
					}
					// Only the first entry is used for a check-in reply.
					Item item = FlashInfo(0, msg);
					if (msg.ucType == 70)
					{
						HeroData heroDataPool = Singleton<GameManager>.Instance.heroDataPool;
						ItemContainer itemContainer = heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_EUDBROODPACKAGE);
						itemContainer.AddItem(item);
						// The egg put in leaves the egg bag.
						heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_EGG).DelItemById(item.m_id);
						GameMonsterPackageMain.NoticeInfo arg = default(GameMonsterPackageMain.NoticeInfo);
						arg.nType = GameMonsterPackageMain.FlushType.Flush_WndBrood;
						MessageHelper.Broadcast(MessageName.MonsterPackage, arg);
					}
				}
				break;
			case 2:
				if (msg.usSize == 0)
				{
					break;
				}
				// Unlike check-in, the frozen-pet storage type 138 is also accepted here.
				if (msg.ucType == 50 || msg.ucType == 110 || msg.ucType == 138)
				{
					// RemoveEudItemFromStorage broadcasts its own Flush_PetPackage notice, so
					// listeners get that notice twice on this path.
					RemoveEudItemFromStorage(msg);
					GameMonsterPackageMain.NoticeInfo arg = default(GameMonsterPackageMain.NoticeInfo);
					arg.nType = GameMonsterPackageMain.FlushType.Flush_PetPackage;
					MessageHelper.Broadcast(MessageName.MonsterPackage, arg);
				}
				else
				{
					if (msg.ucType != 70 || msg.ucType != 70)
					{
						break;
					}
					// Only incubator type 70 reaches this point; the item named by idItem is
					// removed from the incubator bag.
					HeroData heroDataPool = Singleton<GameManager>.Instance.heroDataPool;
					ItemContainer itemContainer = heroDataPool.GetItemContainer(ItemContainer.Type.PACKAGE_EUDBROODPACKAGE);
					itemContainer.DelItemById(msg.idItem);
					GameMonsterPackageMain.NoticeInfo arg = default(GameMonsterPackageMain.NoticeInfo);
					arg.nType = GameMonsterPackageMain.FlushType.Flush_WndBrood;
					MessageHelper.Broadcast(MessageName.MonsterPackage, arg);
				}
				break;
			case 7:
				// dwData carries the size passed to SetOpenPackageSize. Both storage types set the
				// same PACKAGE_EUDPACKAGE container, type 70 sets the incubator, and other types
				// are ignored.
				if (msg.ucType == 50 || msg.ucType == 110)
				{
					Singleton<GameManager>.Get().heroDataPool.SetOpenPackageSize(msg.dwData, ItemContainer.Type.PACKAGE_EUDPACKAGE);
				}
				else if (msg.ucType == 70)
				{
					// The incubator's slots open.
					Singleton<GameManager>.Get().heroDataPool.SetOpenPackageSize(msg.dwData, ItemContainer.Type.PACKAGE_EUDBROODPACKAGE);
				}
				break;
			}
		}

		/// <summary>
		/// Decodes only the first entry, stores it as the hero's pigeon item and opens its tip.
		/// Nothing happens if the list is empty, the entry is null or Create fails. It sets the
		/// same fields as FlashInfo except SetOwnMonopolyType.
		/// </summary>
		private static void SetPigeonMonsterInfo(CppMsg.CppMsgEudPackage msg)
		{
			if (msg.setEudInfo.Count <= 0)
			{
				return;
			}
			CppMsg.CppMsgEudInfo_ST cppMsgEudInfo_ST = msg.setEudInfo[0];
			if (cppMsgEudInfo_ST != null)
			{
				Item item = new Item();
				if (!item.Create(cppMsgEudInfo_ST.idItem, cppMsgEudInfo_ST.idItemType))
				{
					return;
				}
				item.SetMonsterMaxAtk(cppMsgEudInfo_ST.usPhyAtkMax);
				item.SetMonsterMinAtk(cppMsgEudInfo_ST.usPhyAtkMin);
				item.SetMonsterMagicMaxAtk(cppMsgEudInfo_ST.usMgcAtkMax);
				item.SetMonsterMagicMinAtk(cppMsgEudInfo_ST.usMgcAtkMin);
				item.SetMonsterDef(cppMsgEudInfo_ST.usPhyDef);
				item.SetMonsterMagicDef(cppMsgEudInfo_ST.usMgcDef);
				item.SetMonsterLife(cppMsgEudInfo_ST.dwLife);
				item.SetMonsterMaxLife(cppMsgEudInfo_ST.dwMaxLife);
				item.SetMonsterFidelity(cppMsgEudInfo_ST.usFidelity);
				item.SetMonsterExp(cppMsgEudInfo_ST.i64Exp);
				item.SetExpType(cppMsgEudInfo_ST.ucExpType);
				item.SetGodExpType(cppMsgEudInfo_ST.ucGodExpType);
				item.SetMonsterLev(cppMsgEudInfo_ST.ucLevel);
				item.SetMonsterLuck(cppMsgEudInfo_ST.usLuck);
				item.SetMonsterDamageType(cppMsgEudInfo_ST.ucDamageType);
				item.SetMonsterTalent1(cppMsgEudInfo_ST.ucTalent1);
				item.SetMonsterTalent2(cppMsgEudInfo_ST.ucTalent2);
				item.SetMonsterTalent3(cppMsgEudInfo_ST.ucTalent3);
				item.SetMonsterTalent4(cppMsgEudInfo_ST.ucTalent4);
				item.SetMonsterTalent5(cppMsgEudInfo_ST.ucTalent5);
				item.SetEggHatchTime(cppMsgEudInfo_ST.dwHatchRemainTime);
				item.SetStatus(cppMsgEudInfo_ST.ucFlag);
				item.SetInitLife(cppMsgEudInfo_ST.usInitLife);
				item.SetInitPhy(cppMsgEudInfo_ST.usInitPhy);
				item.SetInitDef(cppMsgEudInfo_ST.usInitDef);
				item.SetInitMagic(cppMsgEudInfo_ST.usInitMgc);
				item.SetMonsterQualityLev((int)cppMsgEudInfo_ST.dwStarLev);
				item.SetIdCard(cppMsgEudInfo_ST.dwCardId);
				item.SetMonsterRebornTimes(cppMsgEudInfo_ST.ucRebornTimes);
				item.SetMonsterLianDanLev(cppMsgEudInfo_ST.usCinnabar, 0);
				item.SetMonsterLianDanLev(cppMsgEudInfo_ST.ucPanacea, 1);
				item.SetGodMonster(cppMsgEudInfo_ST.ucGod != 0);
				item.SetGodMonsterLevel(cppMsgEudInfo_ST.ucGodLev);
				item.SetSecKill(cppMsgEudInfo_ST.dwMajorAttr);
				item.SetSagacity(cppMsgEudInfo_ST.ucMinorAttr1);
				item.SetWisdom(cppMsgEudInfo_ST.ucMinorAttr2);
				item.SetGodRank(cppMsgEudInfo_ST.usGodStep);
				item.SetGodRankSoul(cppMsgEudInfo_ST.usBeastSoul);
				item.MonsterSpecialFlag2 = cppMsgEudInfo_ST.m_dwSpecialFlag2;
				string uniStr = StringEncodingConvert.GetUniStr(cppMsgEudInfo_ST.szName);
				if (item.GetPackageType() == ItemContainer.Type.PACKAGE_PET && uniStr != "")
				{
					item.SetMonsterName(uniStr);
				}
				GameManager instance = Singleton<GameManager>.Instance;
				instance.heroDataPool.SetPigeonItem(item);
				ND.OpenTip(item);
			}
		}

		/// <summary>
		/// Decodes every entry, skips those that give null, and adds each remaining item to the
		/// storage keyed by msg.id. A Flush_PetPackage notice is broadcast per added item, so three
		/// valid entries give three broadcasts.
		/// </summary>
		private static void SetRepoMonsterInfo(CppMsg.CppMsgEudPackage msg)
		{
			for (int i = 0; i < msg.setEudInfo.Count; i++)
			{
				Item item = FlashInfo(i, msg);
				if (item != null)
				{
					GameManager instance = Singleton<GameManager>.Instance;
					instance.heroDataPool.AddEudItemToStorage(item, msg.id);
					GameMonsterPackageMain.NoticeInfo arg = default(GameMonsterPackageMain.NoticeInfo);
					arg.nType = GameMonsterPackageMain.FlushType.Flush_PetPackage;
					MessageHelper.Broadcast(MessageName.MonsterPackage, arg);
				}
			}
		}

		/// <summary>
		/// Removes idItem from the storage keyed by msg.id, then asks the pet package view to
		/// refresh.
		/// </summary>
		private static void RemoveEudItemFromStorage(CppMsg.CppMsgEudPackage msg)
		{
			GameManager instance = Singleton<GameManager>.Instance;
			instance.heroDataPool.RemoveEudItemFromStorage(msg.idItem, msg.id);
			GameMonsterPackageMain.NoticeInfo arg = default(GameMonsterPackageMain.NoticeInfo);
			arg.nType = GameMonsterPackageMain.FlushType.Flush_PetPackage;
			MessageHelper.Broadcast(MessageName.MonsterPackage, arg);
		}

		/// <summary>
		/// Turns setEudInfo[i] into an Item. It returns null when the entry is null or Create
		/// rejects its id and type. The index i is not range-checked here.
		/// </summary>
		private static Item FlashInfo(int i, CppMsg.CppMsgEudPackage msg)
		{
			CppMsg.CppMsgEudInfo_ST cppMsgEudInfo_ST = msg.setEudInfo[i];
			if (cppMsgEudInfo_ST != null)
			{
				Item item = new Item();
				if (!item.Create(cppMsgEudInfo_ST.idItem, cppMsgEudInfo_ST.idItemType))
				{
					return null;
				}
				item.SetMonsterMaxAtk(cppMsgEudInfo_ST.usPhyAtkMax);
				item.SetMonsterMinAtk(cppMsgEudInfo_ST.usPhyAtkMin);
				item.SetMonsterMagicMaxAtk(cppMsgEudInfo_ST.usMgcAtkMax);
				item.SetMonsterMagicMinAtk(cppMsgEudInfo_ST.usMgcAtkMin);
				item.SetMonsterDef(cppMsgEudInfo_ST.usPhyDef);
				item.SetMonsterMagicDef(cppMsgEudInfo_ST.usMgcDef);
				item.SetMonsterLife(cppMsgEudInfo_ST.dwLife);
				item.SetMonsterMaxLife(cppMsgEudInfo_ST.dwMaxLife);
				item.SetMonsterFidelity(cppMsgEudInfo_ST.usFidelity);
				item.SetMonsterExp(cppMsgEudInfo_ST.i64Exp);
				item.SetExpType(cppMsgEudInfo_ST.ucExpType);
				item.SetGodExpType(cppMsgEudInfo_ST.ucGodExpType);
				item.SetMonsterLev(cppMsgEudInfo_ST.ucLevel);
				item.SetMonsterLuck(cppMsgEudInfo_ST.usLuck);
				item.SetMonsterDamageType(cppMsgEudInfo_ST.ucDamageType);
				item.SetMonsterTalent1(cppMsgEudInfo_ST.ucTalent1);
				item.SetMonsterTalent2(cppMsgEudInfo_ST.ucTalent2);
				item.SetMonsterTalent3(cppMsgEudInfo_ST.ucTalent3);
				item.SetMonsterTalent4(cppMsgEudInfo_ST.ucTalent4);
				item.SetMonsterTalent5(cppMsgEudInfo_ST.ucTalent5);
				item.SetEggHatchTime(cppMsgEudInfo_ST.dwHatchRemainTime);
				item.SetStatus(cppMsgEudInfo_ST.ucFlag);
				item.SetInitLife(cppMsgEudInfo_ST.usInitLife);
				item.SetInitPhy(cppMsgEudInfo_ST.usInitPhy);
				item.SetInitDef(cppMsgEudInfo_ST.usInitDef);
				item.SetInitMagic(cppMsgEudInfo_ST.usInitMgc);
				item.SetMonsterQualityLev((int)cppMsgEudInfo_ST.dwStarLev);
				item.SetIdCard(cppMsgEudInfo_ST.dwCardId);
				item.SetMonsterRebornTimes(cppMsgEudInfo_ST.ucRebornTimes);
				item.SetMonsterLianDanLev(cppMsgEudInfo_ST.usCinnabar, 0);
				item.SetMonsterLianDanLev(cppMsgEudInfo_ST.ucPanacea, 1);
				// The mask keeps only the top byte, unshifted; for example, 0x12345678 becomes
				// 0x12000000.
				item.SetOwnMonopolyType(cppMsgEudInfo_ST.dwSpecialFlag & 0xFF000000u);
				item.SetGodMonster(cppMsgEudInfo_ST.ucGod != 0);
				item.SetGodMonsterLevel(cppMsgEudInfo_ST.ucGodLev);
				item.SetSecKill(cppMsgEudInfo_ST.dwMajorAttr);
				item.SetSagacity(cppMsgEudInfo_ST.ucMinorAttr1);
				item.SetWisdom(cppMsgEudInfo_ST.ucMinorAttr2);
				item.SetGodRank(cppMsgEudInfo_ST.usGodStep);
				item.SetGodRankSoul(cppMsgEudInfo_ST.usBeastSoul);
				item.MonsterSpecialFlag2 = cppMsgEudInfo_ST.m_dwSpecialFlag2;
				string uniStr = StringEncodingConvert.GetUniStr(cppMsgEudInfo_ST.szName);
				// The decoded name is applied only to PACKAGE_PET items and only when it is
				// non-empty.
				if (item.GetPackageType() == ItemContainer.Type.PACKAGE_PET && uniStr != "")
				{
					item.SetMonsterName(uniStr);
				}
				return item;
			}
			return null;
		}
	}
}
