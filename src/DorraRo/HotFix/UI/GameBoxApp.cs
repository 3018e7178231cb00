/*
 * Holds a static reference to the UIGameBox instance, set when it wakes.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
namespace DorraRo.HotFix.UI
{
    public static class GameBoxApp
    {
        public static UIGameBox GameBoxPanel { get; set; }
    }
}
