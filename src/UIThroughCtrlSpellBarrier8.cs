using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIThroughCtrlSpellBarrier8 : MonoBehaviour
{
    public class ThroughtBind
    {
        public GameObject ThroughObjBind;

        public bool IsStayTriggerLeft;

        public bool IsStayTriggerRight;
    }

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
        TriigerEventHandler triigerEventHandler = base.transform.Find("Up").gameObject.AddComponent<TriigerEventHandler>();
        triigerEventHandler.MyTriggerEnter2DCallback = MyTriggerEnter2DCallback_Up;
        triigerEventHandler.MyTriggerExit2DCallback = MyTriggerExit2DCallback_Up;
        TriigerEventHandler triigerEventHandler2 = base.transform.Find("Middle").gameObject.AddComponent<TriigerEventHandler>();
        triigerEventHandler2.MyTriggerEnter2DCallback = MyTriggerEnter2DCallback_Middle;
        TriigerEventHandler triigerEventHandler3 = base.transform.Find("Down").gameObject.AddComponent<TriigerEventHandler>();
        triigerEventHandler3.MyTriggerEnter2DCallback = MyTriggerEnter2DCallback_Down;
        triigerEventHandler3.MyTriggerExit2DCallback = MyTriggerExit2DCallback_Down;
    }

    private void MyTriggerExit2DCallback_Down(Collider2D obj)
    {
        if (obj.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            ThroughtBind throughtBind = mBindList.Find((ThroughtBind x) => x.ThroughObjBind == obj.gameObject);
            if (throughtBind == null)
            {
                throughtBind = new ThroughtBind
                {
                    ThroughObjBind = obj.gameObject
                };
                mBindList.Add(throughtBind);
            }
            throughtBind.IsStayTriggerRight = false;
        }
    }

    private void MyTriggerEnter2DCallback_Down(Collider2D obj)
    {
        if (obj.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            ThroughtBind throughtBind = mBindList.Find((ThroughtBind x) => x.ThroughObjBind == obj.gameObject);
            if (throughtBind == null)
            {
                throughtBind = new ThroughtBind
                {
                    ThroughObjBind = obj.gameObject
                };
                mBindList.Add(throughtBind);
            }
            throughtBind.IsStayTriggerRight = true;
        }
    }

    private void MyTriggerEnter2DCallback_Middle(Collider2D obj)
    {
        if (obj.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            ThroughtBind throughtBind = mBindList.Find((ThroughtBind x) => x.ThroughObjBind == obj.gameObject);
            if (throughtBind != null && (throughtBind.IsStayTriggerRight || throughtBind.IsStayTriggerLeft))
            {
                UIThroughCtrlSpellBarrier8 uIThroughCtrlSpellBarrier = AllThoughBind.Find((UIThroughCtrlSpellBarrier8 x) => x.ThoughID == ThoughID && x != this);
                if (uIThroughCtrlSpellBarrier != null)
                {
                    StartCoroutine("FnEnableTrigger");
                    uIThroughCtrlSpellBarrier.FnHandleThrough(obj.transform as RectTransform, throughtBind.IsStayTriggerLeft);
                    throughtBind.IsStayTriggerRight = false;
                    throughtBind.IsStayTriggerLeft = false;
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
            ThroughtBind throughtBind = mBindList.Find((ThroughtBind x) => x.ThroughObjBind == obj.gameObject);
            if (throughtBind == null)
            {
                throughtBind = new ThroughtBind
                {
                    ThroughObjBind = obj.gameObject
                };
                mBindList.Add(throughtBind);
            }
            throughtBind.IsStayTriggerLeft = false;
        }
    }

    private void MyTriggerEnter2DCallback_Up(Collider2D obj)
    {
        if (obj.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            ThroughtBind throughtBind = mBindList.Find((ThroughtBind x) => x.ThroughObjBind == obj.gameObject);
            if (throughtBind == null)
            {
                throughtBind = new ThroughtBind
                {
                    ThroughObjBind = obj.gameObject
                };
                mBindList.Add(throughtBind);
            }
            throughtBind.IsStayTriggerLeft = true;
        }
    }

    private void FnHandleThrough(RectTransform playerRt, bool isLeft)
    {
        StartCoroutine("FnEnableTrigger");
        playerRt.position = base.transform.position;
        Rigidbody2D component = playerRt.GetComponent<Rigidbody2D>();
        component.velocity = -component.velocity.magnitude * base.transform.right * ((!isLeft) ? 1 : (-1));
    }

    private IEnumerator FnEnableTrigger()
    {
        Collider2D[] colliders = GetComponentsInChildren<Collider2D>();
        Collider2D[] array = colliders;
        foreach (Collider2D collider2D in array)
        {
            collider2D.enabled = false;
        }
        yield return new WaitForSeconds(3f);
        array = colliders;
        foreach (Collider2D collider2D2 in array)
        {
            collider2D2.enabled = true;
        }
    }
}
