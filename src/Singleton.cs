/// <summary>
/// One lazily created instance per type, reached as Singleton&lt;T&gt;.Instance or Get(), or
/// through the type itself when it derives from Singleton&lt;T&gt;.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T s_Instance;

    public static T Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new T();
            }
            return s_Instance;
        }
    }

    public static T Get()
    {
        return Instance;
    }
}

/// <summary>
/// The same single instance as Singleton&lt;T&gt;, under the name the native-interface classes use.
/// </summary>
public class MySingleton<T> : Singleton<T> where T : class, new()
{
}
