// Stand-in for the Unidux example library (mattak/Unidux): ICellRenderer<T> and BaseListRenderer<TRenderer,TValue>,
// which keeps one clone of a cell template per value under a parent.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Unidux
{
    public interface ICellRenderer<T>
    {
        void Render(int index, T value);
    }

    public class BaseListRenderer<TRenderer, TValue> : MonoBehaviour where TRenderer : Component, ICellRenderer<TValue>
    {
        readonly List<TRenderer> mCells = new List<TRenderer>();

        /// <summary>
        /// One active clone of the template per value, in order, parented with SetParent(parent, false): earlier
        /// clones are reused, missing ones instantiated, extra ones destroyed; then RenderCell(i, clone, value).
        /// </summary>
        protected void Render(Transform parent, TRenderer template, IEnumerable<TValue> values)
        {
            mCells.RemoveAll(c => c == null);
            int i = 0;
            foreach (var value in values ?? Array.Empty<TValue>())
            {
                if (i >= mCells.Count)
                {
                    var clone = Object.Instantiate(template.gameObject);
                    clone.transform.SetParent(parent, false);
                    mCells.Add(clone.GetComponent<TRenderer>());
                }
                var cell = mCells[i];
                if (!cell.gameObject.activeSelf) cell.gameObject.SetActive(true);
                RenderCell(i, cell, value);
                i++;
            }
            for (int k = mCells.Count - 1; k >= i; k--)
            {
                Object.Destroy(mCells[k].gameObject);
                mCells.RemoveAt(k);
            }
        }

        protected virtual void RenderCell(int index, TRenderer renderer, TValue value) => renderer.Render(index, value);
    }
}
