/*
 * Declares the market dialog as a window type that adds nothing to its base.
 */
using UnityEngine;
using UnityEngine.UI;


using GameLogic;
using Network;
using Network.Packet;
using ProtoBuf;
using ProtoTable;
using FastBuf;


namespace GameLogic.Market
{
    public class GUIMarketDlg : GUIBaseWindow
    {
        
    }
}
