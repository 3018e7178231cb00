/*
 * Builds a collapsible panel that lists promoted games and opens a game's link when its icon is
 * tapped. UIGameBox.Start finds the panel, binds its children by name, registers itself in
 * GameBoxApp, then clones a hidden template button once per entry in Const.list_postAppInfo. Each
 * clone is wrapped in an ItemIcon, which parses its "name|icon|url" string, shows the name,
 * downloads the icon in a UniRx-run coroutine and hooks the click. Tapping the arrow slides the
 * panel between two anchored positions, and the arrow is repositioned when each slide ends.
 */
using UnityEngine;
using QFramework;
using UnityEngine.Networking;
using UnityEngine.UI;
using Game.UI;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using DG.Tweening;
using System.Collections;
using UniRx;

namespace DorraRo.HotFix.UI
{
    //推广游戏item
    public class ItemIcon
    {
        GameObject gameObject;
        Image img_icon;
        Text text_name;
        string appInfo;

        string name;//游戏名字
        string icon;//游戏图标
        string url;//游戏地址

        /// <summary>
        /// obj must carry an Image and a child named text_game holding a Text; Init runs at once,
        /// so the item is live once constructed.
        /// </summary>
        public ItemIcon(GameObject obj, string info)
        {
            gameObject = obj;
            this.appInfo = info;
            img_icon = gameObject.GetComponent<Image>();
            text_name = gameObject.transform.Find("text_game").GetComponent<Text>();
            Init();
        }

        void Init()
        {
            // Clones come from a template that FnInit deactivates, so each one is switched back on
            // here.
            gameObject.SetActive(true);
            // info needs at least three '|'-separated fields (name, icon URL, link URL); fewer
            // throws IndexOutOfRangeException, and extra fields are ignored. "Demo|i.png|page"
            // gives name "Demo".
            string[] parts = appInfo.Split('|');
            name = parts[0];
            icon = parts[1];
            url = parts[2];
            text_name.text = name;
            TouchEventTrigger.Get(img_icon.gameObject).onClick = OnClick;
            // Subscribe starts the coroutine through UniRx, so no MonoBehaviour has to run the
            // download; the subscription is not kept.
            Observable.FromCoroutine(() => FnDownLoadPicture(icon, "StreamingAssets/Icon")).Subscribe();
        }
        public IEnumerator FnDownLoadPicture(string url, string savepath)
        {
            using UnityWebRequest request = new UnityWebRequest(url);
            // Passing true keeps the downloaded texture readable on the CPU.
            DownloadHandlerTexture textureHandler = new DownloadHandlerTexture(true);
            request.downloadHandler = textureHandler;

            yield return request.SendWebRequest();
            int width = 1024;
            int height = 1024;
            if (request.isHttpError || request.isNetworkError)
            {
                // On failure the icon keeps the sprite it had from the template.
                MyDebug.Log("下载游戏盒子推广APP图标错误" + request.error);
            }
            else
            {

                Texture2D texture = new Texture2D(width, height);

                texture = textureHandler.texture;
                texture.EncodeToPNG();
                // The sprite covers the whole downloaded texture, with its pivot at the centre.
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                img_icon.sprite = sprite;
            }
        }
        public void OnClick(GameObject obj)
        {
            Application.OpenURL(url);
        }
    }
    public class UIGameBox
    {
        Transform transform;
        UIDefaultPanel uiDefaultPanel;
        RectTransform tr_panel;//收起展开的面板
        bool b_isExpanded;
        List<ItemIcon> List_AppInfo;//应用信息，点击跳转等
        Text text_tips;
        Image btn_arrow;//箭头按钮
        GameObject obj_btnGame;//推广游戏小按钮
        RectTransform rectTr_Content;

        RectTransform rectTr_beginPos;//开始位置
        RectTransform rectTr_endPos;//结束位置
        RectTransform rectTr_outPos;//开始关闭面板位置
        RectTransform rectTr_inPos;//结束关闭面板位置
        /// <summary>
        /// Awake must follow the transform assignment, since every other field is bound there from
        /// that transform.
        /// </summary>
        public static void Start()
        {
            UIGameBox panel = new UIGameBox();
            panel.transform = UIMgr.GetPanel("UIGameBox").Transform;
            panel.Awake();
        }
        void Awake()
        {
            Debug.Log("UIGameBox被调用了");
            GameBoxApp.GameBoxPanel = this;
            // Every GetBind name must exist on the panel's UIDefaultPanel. The four tr_* rects
            // only supply stored anchored positions for the arrow and the panel.
            uiDefaultPanel = transform.GetComponent<UIDefaultPanel>();
            text_tips = uiDefaultPanel.GetBind("Text_tips").GetComponent<Text>();
            btn_arrow = uiDefaultPanel.GetBind("Btn_arrow").GetComponent<Image>();
            obj_btnGame = uiDefaultPanel.GetBind("obj_game").gameObject;
            tr_panel = uiDefaultPanel.GetBind("Plane").GetComponent<RectTransform>();
            rectTr_Content = uiDefaultPanel.GetBind("Content").GetComponent<RectTransform>();
            rectTr_beginPos = uiDefaultPanel.GetBind("tr_beginpos").GetComponent<RectTransform>();
            rectTr_endPos = uiDefaultPanel.GetBind("tr_endpos").GetComponent<RectTransform>();
            rectTr_outPos = uiDefaultPanel.GetBind("tr_outPos").GetComponent<RectTransform>();
            rectTr_inPos = uiDefaultPanel.GetBind("tr_inPos").GetComponent<RectTransform>();
            FnInitEvent();
            FnInit();
        }
        void FnInitEvent()
        {
            TouchEventTrigger.Get(btn_arrow.gameObject).onClick = FnClickArrow;
        }
        void FnInit()
        {
            text_tips.text = "游戏盒子";
            // Hides the template itself; only its clones are shown.
            obj_btnGame.SetActive(false);
            FnCreateAppInfo();
            // Starts collapsed, with the arrow at its begin spot and the panel at the in position,
            // matching b_isExpanded being false.
            btn_arrow.rectTransform.anchoredPosition = rectTr_beginPos.anchoredPosition;
            tr_panel.anchoredPosition = rectTr_inPos.anchoredPosition;
        }
        //生成应用信息
        void FnCreateAppInfo()
        {
            // Calling this again adds one more clone per entry rather than replacing the old ones;
            // a null Const.list_postAppInfo leaves the list empty.
            if (List_AppInfo == null)
            {
                List_AppInfo = new List<ItemIcon>();
            }
            if (Const.list_postAppInfo != null)
            {
                for (int i = 0; i < Const.list_postAppInfo.Count; i++)
                {
                    // Clones are named by index, e.g. "0_apk", "1_apk", and placed under Content.
                    GameObject itemObj = obj_btnGame.Instantiate().Name(i + "_apk");
                    itemObj.transform.SetParentAndRes(rectTr_Content);
                    List_AppInfo.Add(new ItemIcon(itemObj, Const.list_postAppInfo[i]));
                }
            }
        }

        /// <summary>
        /// 点击箭头
        /// </summary>
        /// <param name="obj"></param>
        void FnClickArrow(GameObject obj)
        {
            b_isExpanded = !b_isExpanded;
            if (b_isExpanded)
            {
                // The arrow stays hidden for the 0.3 s slide, so it can't be tapped again until
                // the completion callback shows it.
                btn_arrow.gameObject.SetActive(false);
                tr_panel.DOAnchorPos(rectTr_outPos.anchoredPosition, 0.3f).SetEase(Ease.Linear).OnComplete(FnGoOutOver);
            }
            else
            {
                btn_arrow.gameObject.SetActive(true);
                tr_panel.DOAnchorPos(rectTr_inPos.anchoredPosition, 0.3f).SetEase(Ease.Linear).OnComplete(FnGoInOver);
            }
        }
        /// <summary>
        /// 面板移动到外面结束
        /// </summary>
        void FnGoOutOver()
        {
            btn_arrow.gameObject.SetActive(true);
            // Turns the arrow 180° and moves it to the end spot once the panel is fully out.
            btn_arrow.transform.SetLocalRotationZ(180);
            btn_arrow.rectTransform.anchoredPosition = rectTr_endPos.anchoredPosition;
        }
        /// <summary>
        /// 面板移动到里面结束
        /// </summary>
        void FnGoInOver()
        {
            btn_arrow.gameObject.SetActive(true);
            // Restores the arrow's rotation and begin spot, matching the state FnInit sets.
            btn_arrow.transform.SetLocalRotationZ(0);
            btn_arrow.rectTransform.anchoredPosition = rectTr_beginPos.anchoredPosition;
        }
    }
}
