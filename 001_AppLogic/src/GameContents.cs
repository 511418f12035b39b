using GameContent.Config;
using UnityEngine;

/// <summary>
/// The game's content tables, loaded from the resources folder when first used: the string table
/// and the common config.
/// </summary>
public class GameContents : Singleton<GameContents>
{
    public StrDefConfig strDefConfig = new StrDefConfig();
    public CommonConfig commonConfig = new CommonConfig();

    public GameContents()
    {
        strDefConfig.Load(ResManager.LoadAsset<TextAsset>("Config/StrDef.txt").text);
        commonConfig.Load(ResManager.LoadAsset<TextAsset>("Config/CommonConfig.txt").text);
    }
}
