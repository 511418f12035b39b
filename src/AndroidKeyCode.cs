/// <summary>
/// Android's key codes, as the web view reports the keys pressed on it.
/// </summary>
public static class AndroidKeyCode
{
    public const int KEYCODE_BACK = 4;
}
