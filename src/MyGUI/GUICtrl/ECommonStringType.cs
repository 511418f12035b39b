namespace MyGUI.GUICtrl
{
    /// <summary>
    /// Ids of common strings in the string table.
    /// </summary>
    public enum ECommonStringType
    {
        NovelNew = 20100,
        NovelReadChapterNameFormat,
        NovelReadInChapterNameFormat,
        NovelNetSettingTitle,
        NovelNetSettingMsg,
    }
}
