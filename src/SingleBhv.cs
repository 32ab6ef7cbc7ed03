/*
 * Gives each component type T one shared instance, taken from the scene or created on a new
 * GameObject on first Instance access. InvokeInitial runs Initial at most once per instance,
 * tracked by isInitialled, whether it is reached through Instance or through Init from Start.
 */
using UnityEngine;

public abstract class SingleBhv<T> : IMono where T : MonoBehaviour
{
    private static T m_instance;
    private static object locked;

    public static void SetInstance(T instance)
    {
        m_instance = instance;
    }
    public static T Instance
    {
        get
        {
            // Lookup order is an existing scene object first, then a new GameObject named "_" plus
            // the type name.
            if (m_instance == null)
            {
                m_instance = GameObject.FindObjectOfType<T>();
                InvokeInitial();
            }
            if (m_instance == null)
            {
                m_instance = new GameObject("_" + typeof(T)).AddComponent<T>();
                InvokeInitial();
            }
            return m_instance;
        }

        set => m_instance = value;
    }

    private static void InvokeInitial()
    {
        if (m_instance != null)
        {
            var singleInstanceBhv = m_instance as SingleBhv<T>;
            if (!singleInstanceBhv.isInitialled)
            {
                singleInstanceBhv.Initial();
                singleInstanceBhv.isInitialled = true;
            }
        }
    }

    public bool isInitialled;

    public virtual void Initial()
    {
    }

    /// <summary>
    /// Registers this object as the shared instance, replacing any earlier one, before running
    /// Initial.
    /// </summary>
    public override void Init()
    {
        m_instance = this as T;
        InvokeInitial();
        this.isInited = true;
    }
}
