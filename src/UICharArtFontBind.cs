/*
 * Builds a word from child templates that are each named by one lowercase letter. For each
 * character, the matching child is cloned under the same parent, activated and placed to the right
 * of the previous clone. All clones are then shifted left by half their total width. Characters
 * with no matching child are logged and skipped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LORSAFEN.Extension;

public class UICharArtFontBind : MonoBehaviour
{
    /// <summary>
    /// Gap added after each letter's width; it starts at 0.
    /// </summary>
    private float delta;

    public void FnShowArtFont(string spell)
    {
        spell = spell.ToLower();
        float fmX = 0, fmW = 0;
        List<RectTransform> fmList = new List<RectTransform>();
        for (int i = 0; i < spell.Length; i++)
        {
            // Finds a direct child by name. Clones get a "(Clone)" suffix, so later lookups still
            // find only the templates.
            var fmTrans = transform.Find(spell[i].ToString());
            if (fmTrans == null)
            {
                Debug.LogError("无法查找字母对应对象 - " + spell[i]);
                continue;
            }

            var fm = Instantiate(fmTrans.gameObject, transform).GetComponent<RectTransform>();
            fmList.Add(fm);
            fm.SetActive(true);
            fm.anchoredPosition = new Vector2(fmX, fm.anchoredPosition.y);
            fmX += fm.sizeDelta.x + delta;
            fmW += fm.sizeDelta.x;
        }

        // For example, widths 40 and 60 give x = 0 and 40. Half the total width is 50, so the
        // letters end up at -50 and -10.
        fmW /= 2f;
        for (int i = 0; i < fmList.Count; i++)
        {
            fmList[i].anchoredPosition -= new Vector2(fmW, 0);
        }
    }
}
