namespace Unidux.Example.Todo
{
    public static class TodoVisibilityDuck
    {
        public enum ActionType
        {
            SET_VISIBILITY,
        }

        public class Action
        {
            public ActionType ActionType;
            public VisibilityFilter Filter;
        }

        public static class ActionCreator
        {
            public static Action SetVisibility(VisibilityFilter filter)
            {
                return new Action() { ActionType = ActionType.SET_VISIBILITY, Filter = filter };
            }
        }

        public class Reducer : ReducerBase<State, Action>
        {
            public override State Reduce(State state, Action action)
            {
                // Any other action type returns the state untouched and not marked changed.
                switch (action.ActionType)
                {
                    case ActionType.SET_VISIBILITY:
                        state.Todo.Filter = action.Filter;
                        state.Todo.SetStateChanged();
                        break;
                }
                return state;
            }
        }
    }
}
