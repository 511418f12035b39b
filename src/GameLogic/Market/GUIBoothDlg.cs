/*
 * Opens the booth panel for a booth id taken from the window's first init string, or for id 0 when
 * there is none. It closes tips and resets the panel on leaving or returning.
 */
using System;
using UnityEngine;
using MyGUI;
using GameLogic.Market;

namespace GameLogic.Market
{
    /// <summary>
    /// 摆摊对话框
    /// <para>依赖：<see cref="GUIBoothPanel"/></para>
    /// </summary>
    public class GUIBoothDlg : GUIBaseWindow
    {
        public GUIBoothPanel boothPanel;

        public override void Init(CppMsg.CppMsgStrInfo initInfo, bool bIsReturn)
        {
            if (initInfo != null && initInfo.infos.Count > 0)
            {
                string[] parameters = initInfo.infos[0].Split(' ');
                // Only "QueryBooth <id>", matched ignoring case, passes an id. "QueryBooth 42"
                // gives 42, while an id that fails to parse leaves 0.
                if (parameters != null && parameters.Length > 1 && parameters[0].Equals("QueryBooth", StringComparison.OrdinalIgnoreCase))
                {
                    uint boothId = 0;
                    uint.TryParse(parameters[1], out boothId);
                    boothPanel.Init(boothId);
                }
                else
                {
                    boothPanel.Init(0);
                }
            }
            else
            {

                boothPanel.Init(0);
            }

            base.Init(initInfo, bIsReturn);
        }

        public override void Flush()
        {

        }

        public override void BtnReturnClick()
        {
            ND.CloseTips();
            AppLogic.AppMainScene.ShowDlg(AppLogic.AppMainScene.EnumSubDlg.GameMainDlg);

            boothPanel.Reset();
        }

        public override void Leave()
        {
            ND.CloseTips();
            boothPanel.Reset();
            // Clears the static flag on the result cell view class so it starts false the next
            // time the window opens.
            GUIMarketBoothResultPanelCellView.isSwipeTipShown = false;

            base.Leave();
        }
    }
}
