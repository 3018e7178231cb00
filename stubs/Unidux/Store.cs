// Stand-in for the Unidux library (mattak/Unidux): Store<TState>, reducers, and the state base types.
//
// Store API (for the example's own `Unidux` holder and ducks):
//   var store = new Store<State>(new State(), new TodoDuck.Reducer(), new TodoVisibilityDuck.Reducer());
//   store.State                       current state object
//   store.Subject                     IObservable<TState>: gets the state from Update() after a change
//   store.Dispatch(action)            runs every reducer whose IsMatchedAction(action) is true, synchronously,
//                                     in the given order (state = reducer.ReduceAny(state, action)); returns action
//   store.Update()                    call once a frame (e.g. from the holder MonoBehaviour's Update): when a
//                                     Dispatch changed something it publishes State to Subject, then resets every
//                                     StateElement.IsStateChanged flag of the state (public fields/properties).
//   Reducers: implement IReducer, or derive ReducerBase<TState, TAction> and override
//   `TState Reduce(TState state, TAction action)`. A reducer marks what it changed with
//   `state.Todo.SetStateChanged()`; if a matched reducer flags nothing, Dispatch flags every StateElement.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;

namespace Unidux
{
    public interface IReducer
    {
        bool IsMatchedAction(object action);
        object ReduceAny(object state, object action);
    }

    public abstract class ReducerBase<TState, TAction> : IReducer
    {
        public virtual bool IsMatchedAction(object action) => action is TAction;
        public object ReduceAny(object state, object action) => Reduce((TState)state, (TAction)action);
        public abstract TState Reduce(TState state, TAction action);
    }

    public class Store<TState> where TState : class
    {
        readonly List<IReducer> mReducers;
        readonly Subject<TState> mSubject = new Subject<TState>();
        bool mChanged;

        public Store(TState state, params IReducer[] reducers)
        {
            State = state;
            mReducers = reducers.Where(r => r != null).ToList();
        }

        public TState State { get; private set; }
        public IObservable<TState> Subject => mSubject;

        public object Dispatch<TAction>(TAction action)
        {
            bool matched = false;
            foreach (var r in mReducers.ToArray())
            {
                if (!r.IsMatchedAction(action)) continue;
                matched = true;
                State = (TState)r.ReduceAny(State, action) ?? State;
            }
            if (matched)
            {
                mChanged = true;
                var elements = StateElement.ElementsOf(State).ToList();
                if (!elements.Any(e => e.IsStateChanged)) elements.ForEach(e => e.SetStateChanged());
            }
            return action;
        }

        public void Update()
        {
            if (!mChanged) return;
            mChanged = false;
            mSubject.OnNext(State);
            foreach (var e in StateElement.ElementsOf(State)) e.SetStateChanged(false);
        }
    }
}
