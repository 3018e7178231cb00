/*
 * Forwards the 2D collision enter, exit and stay messages Unity sends to this object to assignable
 * callbacks, so another script can react to its collisions; an unset callback is skipped.
 */
using System;
using UnityEngine;

public class CollisionEventHandler : MonoBehaviour
{
    public Action<Collision2D> MyCollisionEnter2DCallback;

    public Action<Collision2D> MyCollisionExit2DCallback;

    public Action<Collision2D> MyCollisionStay2DCallback;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        MyCollisionEnter2DCallback?.Invoke(collision);
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        MyCollisionExit2DCallback?.Invoke(collision);
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        MyCollisionStay2DCallback?.Invoke(collision);
    }
}
