/*
 * Launches each Player-layer body that first collides with this object along this object's up
 * axis, keeping its speed scaled by a factor read from global data entry 1023 in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using LORSAFEN.Extension;

public class UISpringCtrlSpellBarrier7 : MonoBehaviour
{
    private List<GameObject> mHadSpringList;

    private float addBounciness;

    private void Start()
    {
        addBounciness = GameLogic.Instance.Cls_DataControlMgr.FnGetDataControl<GlobalDataControl>().GetValueById(1023).TryToFloatOrZero();
        mHadSpringList = new List<GameObject>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player") && !mHadSpringList.Contains(collision.gameObject))
        {
            Rigidbody2D ballRigid = collision.gameObject.GetComponent<Rigidbody2D>();
            float speed = ballRigid.velocity.magnitude;
            ballRigid.velocity = speed * transform.up * addBounciness;
            // Objects stay in this list, so each one is launched only once for this component's
            // lifetime.
            mHadSpringList.Add(collision.gameObject);
        }
    }
}
