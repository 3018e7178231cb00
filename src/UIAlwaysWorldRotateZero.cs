/*
 * Cancels any inherited rotation each frame after Update, keeping this object upright in world
 * space.
 */
using UnityEngine;

public class UIAlwaysWorldRotateZero : MonoBehaviour
{
    private Transform selfTrans;

    private void Awake()
    {
        selfTrans = transform;
    }

    private void LateUpdate()
    {
        selfTrans.eulerAngles = Vector3.zero;
    }
}
