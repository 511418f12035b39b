/// <summary>
/// What a version button shows and hands on to the server-section list.
/// </summary>
public class VersionScrollerData
{
    public uint id;
    public string name;
    public string comment;
}
