/*
 * Declares an empty MonoBehaviour that adds no fields or behaviour of its own.
 */
using UnityEngine;
using Network.StructMsg;
using ClientDataModel;
using Module.Log;

namespace GameLogic.Market
{
    public class GUIMarketBoothPanel : MonoBehaviour
    {
    }
}
