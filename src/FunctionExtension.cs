using UnityEngine;
using UnityEngine.UI;

public static class FunctionExtension
{
    #region  功能扩展
    
    /// <summary>
    /// UGUI -》OnClick
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="selfComponent"></param>
    /// <param name="callback"></param>
    /// <param name="isClickAudioOn"></param>
    /// <returns></returns>
    public static T AddOnClick<T>(this T selfComponent, TouchEventTrigger.VoidDelegate callback, bool isClickAudioOn = true) where T : Component
    {
        // Assigning replaces any earlier onClick handler on this object, unlike UIButton, which
        // adds its handlers with +=. Returns the component so calls can chain.
        TouchEventTrigger.Get(selfComponent.gameObject).onClick = callback;

        return selfComponent;
    }

    /// <summary>
    /// 为GameObject添加点击
    /// </summary>
    /// <param name="selfGo"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public static GameObject AddClick(this GameObject selfGo, TouchEventTrigger.VoidDelegate callback)
    {
        TouchEventTrigger.Get(selfGo).onClick = callback;
        return selfGo;
    }

    #endregion
}
