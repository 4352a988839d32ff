using UnityEngine;

/// <summary>
/// The instance is the T that woke; OnAwakeSingleton runs then. Before one has, the first use finds a T
/// in the scene (inactive ones too) or creates an object carrying T.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = MonoBehaviourInstance<T>.FindOrCreate();
            }
            return instance;
        }
    }

    public static T inst
    {
        get { return Instance; }
    }

    protected virtual void Awake()
    {
        instance = this as T;
        OnAwakeSingleton();
    }

    protected virtual void OnAwakeSingleton()
    {
    }
}
