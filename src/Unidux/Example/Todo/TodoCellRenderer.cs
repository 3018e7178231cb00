using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Unidux.Example.Todo
{
    public class TodoCellRenderer : MonoBehaviour, ICellRenderer<Todo>
    {
        public Text Text;

        public Toggle Toggle;

        /// <summary>
        /// Setting isOn here fires the toggle's change event. The toggle dispatcher's check against
        /// Completed is what stops that from dispatching.
        /// </summary>
        public void Render(int index, Todo item)
        {
            Text.text = item.Text;
            Toggle.isOn = item.Completed;
        }
    }
}
