using UnityEngine;

/// <summary>
/// The instance is the T that woke last. Before one has, the first use finds a T in the scene (inactive
/// ones too) or creates an object carrying T. inst and Instance reach the same object.
/// </summary>
public class MonoBehaviourInstance<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T inst
    {
        get
        {
            if (instance == null)
            {
                instance = FindOrCreate();
            }
            return instance;
        }
    }

    public static T Instance
    {
        get { return inst; }
    }

    protected virtual void Awake()
    {
        instance = this as T;
    }

    internal static T FindOrCreate()
    {
        foreach (T found in Resources.FindObjectsOfTypeAll<T>())
        {
            return found;
        }
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }
}
