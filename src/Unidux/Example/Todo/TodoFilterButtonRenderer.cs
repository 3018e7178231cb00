using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Unidux.Example.Todo
{
    [RequireComponent(typeof(Button))]
    public class TodoFilterButtonRenderer : MonoBehaviour
    {
        public VisibilityFilter Filter;

        private void Start()
        {
            var button = GetComponent<Button>();
#pragma warning disable 0612
            // StartWith(Unidux.State) runs the handler once with the current state at Start, so
            // the button is correct before any change arrives.
            Unidux.Subject
                .Where(state => state.Todo.IsStateChanged)
                .StartWith(Unidux.State)
                .Subscribe(state =>
                {
                    button.interactable = Filter != state.Todo.Filter;
                })
                .AddTo(this);
#pragma warning restore 0612
        }
    }
}
