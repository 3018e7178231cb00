/*
 * Dispatches a set-visibility action carrying this button's Filter each time the button is clicked
 * while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Unidux.Example.Todo
{
    [RequireComponent(typeof(Button))]
    public class TodoFilterButtonDispatcher : MonoBehaviour
    {
        public VisibilityFilter Filter;

        /// <summary>
        /// The subscription ends on disable and is rebuilt on the next enable, so each click yields
        /// exactly one action.
        /// </summary>
        private void OnEnable()
        {
            GetComponent<Button>()
                .OnClickAsObservable()
                .TakeUntilDisable(this)
                .Subscribe(_ => Dispatch())
                .AddTo(this);
        }

        private void Dispatch()
        {
            Unidux.Store.Dispatch(TodoVisibilityDuck.ActionCreator.SetVisibility(Filter));
        }
    }
}
