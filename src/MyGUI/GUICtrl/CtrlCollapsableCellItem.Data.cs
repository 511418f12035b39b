namespace MyGUI.GUICtrl
{
    public partial class CtrlCollapsableCellItem
    {
        /// <summary>
        /// The data of one sub item; each SubItemView casts it to its own kind.
        /// </summary>
        public interface ISubItemData
        {
        }
    }
}
