using UnityEngine;

/// <summary>Number helpers beyond Mathf.</summary>
public class MathfEx
{
    /// <summary>Moves from a toward b by the fraction of the way given, for a spring-like ease.</summary>
    public static float Spring(float a, float b, float fFactor)
    {
        return a + (b - a) * fFactor;
    }
}
