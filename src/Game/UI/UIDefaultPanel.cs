using System.Collections.Generic;
using QFramework;
using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// Panel component of a hot-fix view. The view's logic lives in the hot-fix type named by
    /// Str_HotFixType, whose static Start is run through the hot-fix domain when the panel opens;
    /// that logic reaches the view's parts by name through GetBind.
    /// </summary>
    public class UIDefaultPanel : UIPanel
    {
        [SerializeField] public string Str_HotFixType;

        Dictionary<string, Transform> dic_Bind = new Dictionary<string, Transform>();

        protected override void OnInit(IUIData uiData)
        {
            // Runs once per panel instance; the panel is already registered, so Start finds it by name.
            if (!string.IsNullOrEmpty(Str_HotFixType))
            {
                GameLogic.Instance.Cls_AppDomain.Invoke(Str_HotFixType, "Start", null);
            }
        }

        /// <summary>
        /// The first descendant (depth-first, active or not) named name, or null.
        /// </summary>
        public Transform GetBind(string name)
        {
            Transform tTr;
            if (!dic_Bind.TryGetValue(name, out tTr) || tTr == null)
            {
                tTr = FnFindChild(transform, name);
                dic_Bind[name] = tTr;
            }
            return tTr;
        }

        static Transform FnFindChild(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform tChild = parent.GetChild(i);
                if (tChild.name == name) return tChild;
                tChild = FnFindChild(tChild, name);
                if (tChild != null) return tChild;
            }
            return null;
        }

        protected override void ClearUIComponents()
        {
            dic_Bind.Clear();
        }
    }
}
