/*
 * Drives one pooled tip popup. Init resets it to a hidden, slightly shrunk state. Show fills in
 * the text, sizes the background to fit and scales it in. Update then counts down a wait before
 * fading the image and text out, and when the fade ends the tip hands its id back to the UITips
 * controller through FnRecycleTips. ChangeType pushes a tip up in two steps and recycles it on the
 * third call.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TipsShow:MonoBehaviour
{
    public int n_id = 0;
    public bool b_isActive = false;
    Image ui_win;
    public Text ui_text;
    public RectTransform rectTranform;
    public int TypeState = 0;
    public bool b_ismove = false;
    public QFramework.SpellGame.UITips cls_TipsControl = null;

    private float f_waitTime = 1.0f;
    // Start is called before the first frame update
    void Start()
    {

    }

    void Update()
    {
        if (b_isActive == false) {
            return;
        }
        // The countdown pauses while b_ismove is set, so once fading has started it cannot trigger
        // again; Init resets the wait to 1.5 seconds.
        if (f_waitTime > 0.0f && !b_ismove)
        {
            f_waitTime -= Time.deltaTime;
        }
        if (f_waitTime <= 0.0f)
        {
            f_waitTime = 1.5f;
            b_ismove = true;
            BeginClose();
        }

    }

    private void BeginClose(float time = 1.0f) {
        ui_text.DOColor(new Color(1.0f,1.0f,1.0f,0.0f), time);
        // Only the image tween triggers EndClose; the text fades over the same time alongside it.
        ui_win.DOColor(new Color(1.0f, 1.0f, 1.0f, 0.0f), time).OnComplete(EndClose);
    }
    private void EndClose()
    {
        cls_TipsControl.FnRecycleTips(n_id);
    }

    public void ChangeType() {
        switch (TypeState) { 
        case 0:
            TypeState = 1;
            transform.DOLocalMoveY(70f, 0.1f);
            break;
        case 1:
            TypeState = 2;
            transform.DOLocalMoveY(140f, 0.1f);
            break;
        case 2:
            EndClose();
            break;
        default:
         return;
        }

    }

    public void Show(string tips)
    {
        b_isActive = true;
        ui_text.text = tips;
        // Example: text with a preferred width of 200 pixels gives a 290 by 60 background.
        rectTranform.sizeDelta = new Vector2(ui_text.preferredWidth + 90, 60);
        ui_text.Rebuild(CanvasUpdate.PreRender);
        ui_win.gameObject.SetActive(true);     
        transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
    }
    public void Init() {
        // Killing running tweens first stops an old fade from completing and recycling this id
        // after the tip has been reused.
        transform.DOKill(false);
        ui_win.DOKill(false);
        ui_text.DOKill(false);
        TypeState = 0;
        if (ui_win == null) {
            ui_win = GetComponent<Image>();
        }
        if (ui_text == null) { 
            // The text falls back to the first child of the image.
            ui_text = ui_win.transform.GetChild(0).GetComponent<Text>();
        }
        if (rectTranform == null)
        {
            rectTranform = transform.GetComponent<RectTransform>();
        }
        f_waitTime = 1.5f;
        b_ismove = false;
        transform.localPosition = Vector3.zero;
        transform.localScale = 0.8f * Vector3.one;
        ui_text.color = Color.white;
        ui_win.color = Color.white;
        gameObject.SetActive(false);
        b_isActive = false;
    }

}
