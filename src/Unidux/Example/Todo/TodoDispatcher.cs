using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Unidux.Example.Todo
{
    public class TodoDispatcher : MonoBehaviour
    {
        public InputField InputField;

        private void OnEnable()
        {
            // TakeUntilDisable ends this subscription when the component is disabled, and the next
            // OnEnable builds a fresh one, so only one is ever active.
            InputField
                .OnEndEditAsObservable()
                .TakeUntilDisable(this)
                .Subscribe(text => Dispatch(text))
                .AddTo(this);
        }

        private void Dispatch(string text)
        {
            Unidux.Store.Dispatch(TodoDuck.ActionCreator.CreateTodo(text));
            InputField.text = "";
        }
    }
}
