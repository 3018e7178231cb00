/*
 * Exposes one shared Eagle component through MonoSingletonProperty; its singleton init hook does
 * nothing.
 */
using QFramework;
using UnityEngine;

public class Eagle : MonoBehaviour, ISingleton
{
    void ISingleton.OnSingletonInit()
    {
    }

    public static Eagle Instance
    {
        get { return MonoSingletonProperty<Eagle>.Instance; }
    }
}
