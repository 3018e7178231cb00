/*
 * Declares an empty TempDataClass and a MonoBehaviour that shows the prefixed naming style
 * described in the comments. The MonoBehaviour's fields cover many types; three properties wrap
 * private fields and the lifecycle methods are empty. Nothing here runs any logic.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TempDataClass
{
}

//1.起名最好是笼统的，如果是专门针对某一功能，加上后缀a_o_l
//2变量第一个字符加上类型，构建数据结构的加上前缀，如Int_CURRENCY_IP
//3常量全部大写
//4变量命名尽量容易明白，尽量要首尾单词，但不要太长
public class GameNamingScheme : MonoBehaviour
{
    public enum PanleType
    {
        Star,
        End
    }

    /// <summary>
    /// The private field starts at End. The public Enum_PanleType gets the default value 0, which
    /// is Star, unless set in the Inspector.
    /// </summary>
    private PanleType enum_PanleType = PanleType.End;

    public PanleType Enum_PanleType;

    private string str_Name;
    private char chr_Name;
    private byte bte_Byte;
    private int int_Age;
    private float flt_Value;
    private long lng_LongTime;
    private double dbl_Net;
    private uint uint_Agree;
    private bool is_True;
    public bool Is_TimeOut;
    private Vector2 v2_pos;
    private Vector3 v3_pos;
    private Color color_green;

    private List<int> list_AllAges;

    private Dictionary<int, string> dic_AllItems;

    private int[] arr_Ages;

    const int NUM_KEYVALUE = 1;

    Button btn_Click;

    Image img_Logo;

    Text text_ItemName;

    public Text Text_GameName;

    ScrollRect scroll_Package;

    Toggle toggle_Select;

    public AudioClip audioClip_Bg;

    public AudioClip AudioClip_Bg;

    public AudioSource AudioSource_GameSound;

    Camera cam_UICamera;

    GameObject obj_Somthing;

    Transform trn_City;

    RectTransform rtr_Somthing;

    /// <summary>
    /// Gets and sets the private RectTransform with no checks.
    /// </summary>
    public RectTransform Rtrn_Somthing
    {
        get
        {
            return rtr_Somthing;
        }
        set
        {
            rtr_Somthing = value;
        }
    }

    public TempDataClass Cls_TempData;

    TempDataClass cls_TempData;


    public string Str_Name
    {
        get
        {
            return str_Name;
        }
        set
        {
            str_Name = value;
        }
    }

    /// <summary>
    /// Returns the same dictionary instance, so callers that change it change this object's data.
    /// It is null until it is assigned.
    /// </summary>
    public Dictionary<int, string> Dic_AllItems
    {
        get
        {
            return dic_AllItems;
        }
        set
        {
            dic_AllItems = value;
        }
    }

    /// <summary>
    /// Empty Unity callbacks, so adding the component has no runtime effect.
    /// </summary>
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void FnmTestInit()
    {


    }

    /// <summary>
    /// 用到相关名字的方法和参数可以是我定义的 eg:FnTest()
    /// </summary>
    public void FnTestInit()
    {
    }

    public void FnGetNameByValue(int uiName)
    {
    }
}
