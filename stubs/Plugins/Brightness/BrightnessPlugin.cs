// Stand-in for the native brightness plug-in that UnityBrightnessController calls (on a device linked
// into the player as "__Internal": setBrightness/getBrightness): the device's screen brightness, 0 to 1.
using System;

public static class BrightnessPlugin
{
    private static float s_Brightness = 0.5f;

    public static void setBrightness(float brightness)
    {
        s_Brightness = Math.Clamp(brightness, 0f, 1f);
    }

    public static float getBrightness()
    {
        return s_Brightness;
    }
}
