using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Unidux.Example.Todo
{
    public class TodoToggleDispatcher : MonoBehaviour
    {
        public Toggle Toggle;

        /// <summary>
        /// This is assigned by the list renderer for each cell. It stays null until then, so the
        /// stream below ignores changes before that.
        /// </summary>
        public Todo Todo { private get; set; }

        private void OnEnable()
        {
            Toggle
                .OnValueChangedAsObservable()
                .TakeUntilDisable(this)
                .Where((_) => Todo != null)
                .DistinctUntilChanged()
                .Where(value => value != Todo.Completed)
                .Subscribe(value => Dispatch(value))
                .AddTo(this);
        }

        private void Dispatch(bool value)
        {
            Unidux.Store.Dispatch(TodoDuck.ActionCreator.ToggleTodo(Todo, value));
        }
    }
}
