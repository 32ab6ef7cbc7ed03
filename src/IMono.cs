/*
 * Component base whose Start calls Init only while isInited is still false, so earlier manual
 * initialization is not repeated.
 */
using UnityEngine;

public abstract class IMono : MonoBehaviour
{
    public bool isInited = false;
    protected virtual void Start()
    {
        if (!isInited)
        {
            Init();
        }
    }

    public virtual void Init()
    {
        isInited = true;
    }
}
