using System;

/// <summary>
/// One shared instance of a plain class, made on first use. Singleton&lt;T&gt;.inst and Instance reach the
/// same object.
/// </summary>
public class Singleton<T> where T : class
{
    private static T instance;

    public static T inst
    {
        get
        {
            if (instance == null)
            {
                instance = (T)Activator.CreateInstance(typeof(T), true);
            }
            return instance;
        }
    }

    public static T Instance
    {
        get { return inst; }
    }
}
