/*
 * Links barriers that share a ThoughID so a Player-layer body entering one comes out of the other.
 * Awake registers the barrier in a static list and adds trigger relays to its Up, Middle and Down
 * children, which must exist. Up and Down record whether each player is inside them; entering
 * Middle while inside either sends the player to the partner, which places it there and sets its
 * velocity along the partner's right axis. Both barriers then switch off their colliders for three
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIThroughCtrlSpellBarrier8 : MonoBehaviour
{
    /// <summary>
    /// Per-player state: IsStayTriggerLeft tracks the Up zone, IsStayTriggerRight the Down zone.
    /// </summary>
    public class ThroughtBind
    {
        public GameObject ThroughObjBind;

        public bool IsStayTriggerLeft;

        public bool IsStayTriggerRight;
    }

    /// <summary>
    /// Shared by every instance; partners are found here by equal ThoughID, which is 0 until set.
    /// </summary>
    public static List<UIThroughCtrlSpellBarrier8> AllThoughBind = new List<UIThroughCtrlSpellBarrier8>();

    [HideInInspector]
    public int ThoughID
    {
        get;
        set;
    }

    private List<ThroughtBind> mBindList;

    private void Awake()
    {
        AllThoughBind.Add(this);
        mBindList = new List<ThroughtBind>();
        TriigerEventHandler upHandler = transform.Find("Up").gameObject.AddComponent<TriigerEventHandler>();
        upHandler.MyTriggerEnter2DCallback = MyTriggerEnter2DCallback_Up;
        upHandler.MyTriggerExit2DCallback = MyTriggerExit2DCallback_Up;
        transform.Find("Middle").gameObject.AddComponent<TriigerEventHandler>().MyTriggerEnter2DCallback = MyTriggerEnter2DCallback_Middle;
        TriigerEventHandler downHandler = transform.Find("Down").gameObject.AddComponent<TriigerEventHandler>();
        downHandler.MyTriggerEnter2DCallback = MyTriggerEnter2DCallback_Down;
        downHandler.MyTriggerExit2DCallback = MyTriggerExit2DCallback_Down;
    }

    private void MyTriggerExit2DCallback_Down(Collider2D obj)
    {
        if (obj.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            // Exit handlers also create the record if none exists, so a player first seen leaving
            // still gets one.
            ThroughtBind bind = mBindList.Find(x => x.ThroughObjBind == obj.gameObject);
            if (bind == null)
            {
                bind = new ThroughtBind
                {
                    ThroughObjBind = obj.gameObject
                };
                mBindList.Add(bind);
            }
            bind.IsStayTriggerRight = false;
        }
    }

    private void MyTriggerEnter2DCallback_Down(Collider2D obj)
    {
        if (obj.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            ThroughtBind bind = mBindList.Find(x => x.ThroughObjBind == obj.gameObject);
            if (bind == null)
            {
                bind = new ThroughtBind
                {
                    ThroughObjBind = obj.gameObject
                };
                mBindList.Add(bind);
            }
            bind.IsStayTriggerRight = true;
        }
    }

    private void MyTriggerEnter2DCallback_Middle(Collider2D obj)
    {
        if (obj.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            ThroughtBind bind = mBindList.Find(x => x.ThroughObjBind == obj.gameObject);
            // Middle acts only after the player has entered Up or Down, which tells the side it
            // came from.
            if (bind != null && (bind.IsStayTriggerRight || bind.IsStayTriggerLeft))
            {
                // Takes the first other registered barrier with the same ID, so when more than two
                // share one, registration order decides.
                UIThroughCtrlSpellBarrier8 exitBarrier = AllThoughBind.Find(x => x.ThoughID == ThoughID && x != this);
                if (exitBarrier != null)
                {
                    // Started by name, so the coroutine method must keep the name FnEnableTrigger.
                    StartCoroutine("FnEnableTrigger");
                    exitBarrier.FnHandleThrough(obj.transform as RectTransform, bind.IsStayTriggerLeft);
                    bind.IsStayTriggerRight = false;
                    bind.IsStayTriggerLeft = false;
                }
                else
                {
                    Debug.LogError("没有找到对应的穿越对象，请检查 ID = " + ThoughID);
                }
            }
        }
    }

    private void MyTriggerExit2DCallback_Up(Collider2D obj)
    {
        if (obj.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            ThroughtBind bind = mBindList.Find(x => x.ThroughObjBind == obj.gameObject);
            if (bind == null)
            {
                bind = new ThroughtBind
                {
                    ThroughObjBind = obj.gameObject
                };
                mBindList.Add(bind);
            }
            bind.IsStayTriggerLeft = false;
        }
    }

    private void MyTriggerEnter2DCallback_Up(Collider2D obj)
    {
        if (obj.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            ThroughtBind bind = mBindList.Find(x => x.ThroughObjBind == obj.gameObject);
            if (bind == null)
            {
                bind = new ThroughtBind
                {
                    ThroughObjBind = obj.gameObject
                };
                mBindList.Add(bind);
            }
            bind.IsStayTriggerLeft = true;
        }
    }

    private void FnHandleThrough(RectTransform playerRt, bool isLeft)
    {
        StartCoroutine("FnEnableTrigger");
        // The player lands at this barrier's centre, inside its own zones; disabling the colliders
        // first keeps it from triggering a return trip.
        playerRt.position = transform.position;
        Rigidbody2D rigid = playerRt.GetComponent<Rigidbody2D>();
        // Speed is kept and only direction changes: entering through Up gives +right, through Down
        // gives -right, so a speed of 5 via Up becomes 5 along this barrier's right.
        rigid.velocity = -rigid.velocity.magnitude * transform.right * (isLeft ? -1 : 1);
    }

    private IEnumerator FnEnableTrigger()
    {
        // Collected before the wait so the same set is re-enabled three seconds later.
        Collider2D[] colliders = GetComponentsInChildren<Collider2D>();
        foreach (Collider2D collider in colliders)
        {
            collider.enabled = false;
        }
        yield return new WaitForSeconds(3f);
        foreach (Collider2D collider in colliders)
        {
            collider.enabled = true;
        }
    }
}
