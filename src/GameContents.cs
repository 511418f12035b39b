using GameContent.Config;
using UnityEngine;

/// <summary>
/// The game's content tables, loaded from the resources folder when first used: the string table
/// the common config, the item types and where the player sheet places each body.
/// </summary>
public class GameContents : Singleton<GameContents>
{
    public StrDefConfig strDefConfig = new StrDefConfig();
    public CommonConfig commonConfig = new CommonConfig();
    public ItemTypeConfig itemTypeConfig = new ItemTypeConfig();
    public GameMainCharacterPositionConfig gameMainCharacterPositionConfig = new GameMainCharacterPositionConfig();

    public GameContents()
    {
        strDefConfig.Load(ResManager.LoadAsset<TextAsset>("Config/StrDef.txt").text);
        commonConfig.Load(ResManager.LoadAsset<TextAsset>("Config/CommonConfig.txt").text);
        itemTypeConfig.Load(ResManager.LoadAsset<TextAsset>("Config/ItemType.txt").text);
        gameMainCharacterPositionConfig.Load(ResManager.LoadAsset<TextAsset>("Config/GameMainCharacterPosition.txt").text);
    }

    public DataConfig.Item GetItemInfo(uint idType)
    {
        return itemTypeConfig.GetItemInfo(idType);
    }

    public ItemContainer.Type GetItemPackageType(uint idType)
    {
        return itemTypeConfig.GetPackageType(idType);
    }
}
