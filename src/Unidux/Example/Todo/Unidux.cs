using System;
using UnityEngine;

namespace Unidux.Example.Todo
{
    /// <summary>
    /// Holds the example's store. The store is made on first use; Update publishes the state to
    /// Subject once a frame after a dispatch changed it.
    /// </summary>
    public sealed class Unidux : MonoBehaviour
    {
        private static global::Unidux.Store<State> _store;

        public static State State
        {
            get { return Store.State; }
        }

        [Obsolete]
        public static IObservable<State> Subject
        {
            get { return Store.Subject; }
        }

        public static global::Unidux.Store<State> Store
        {
            get
            {
                return _store ?? (_store = new global::Unidux.Store<State>(new State(), new TodoDuck.Reducer(), new TodoVisibilityDuck.Reducer()));
            }
        }

        private void Update()
        {
            Store.Update();
        }
    }
}
