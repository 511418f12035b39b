/*
 * Plain record behind one row of the score history list, read by
 * ScoreInfoListItemCellView.SetData.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
namespace AppLogic.MainScene.ScoreMall
{
    public class ScoreInfoListItemData
    {
		public string name;
		public string timestamp;
		public int change;
    }

}
