/*
 * Passes the 2D trigger enter, exit and stay messages this object receives to public callbacks, so
 * a parent script can attach it at run time and handle child zones; null callbacks are skipped.
 */
using System;
using UnityEngine;

public class TriigerEventHandler : MonoBehaviour
{
    public Action<Collider2D> MyTriggerEnter2DCallback;

    public Action<Collider2D> MyTriggerExit2DCallback;

    public Action<Collider2D> MyTriggerStay2DCallback;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        MyTriggerEnter2DCallback?.Invoke(collision);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        MyTriggerExit2DCallback?.Invoke(collision);
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        MyTriggerStay2DCallback?.Invoke(collision);
    }
}
