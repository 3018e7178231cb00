using System.Linq;

namespace Unidux.Example.Todo
{
    public static class TodoDuck
    {
        public enum ActionType
        {
            ADD_TODO,
            TOGGLE_TODO,
        }

        public class Action
        {
            public ActionType ActionType;
            public Todo Todo;
        }

        public static class ActionCreator
        {
            public static Action CreateTodo(string text)
            {
                // The reducer reads only the text, so the 0 id is replaced.
                return new Action() { ActionType = ActionType.ADD_TODO, Todo = new Todo(0, text) };
            }

            public static Action ToggleTodo(Todo todo, bool completed)
            {
                return new Action() { ActionType = ActionType.TOGGLE_TODO, Todo = new Todo(todo.Id, todo.Text, completed) };
            }
        }

        public class Reducer : ReducerBase<State, Action>
        {
            /// <summary>
            /// A new todo gets the next id and goes to the end of the list; a toggle sets Completed
            /// on the todo with the action's id.
            /// </summary>
            public override State Reduce(State state, Action action)
            {
                switch (action.ActionType)
                {
                    case ActionType.ADD_TODO:
                        state.Todo.List.Add(new Todo(state.Todo.Index++, action.Todo.Text));
                        state.Todo.SetStateChanged();
                        break;
                    case ActionType.TOGGLE_TODO:
                        foreach (var todo in state.Todo.List.Where(todo => todo.Id == action.Todo.Id))
                        {
                            todo.Completed = action.Todo.Completed;
                        }
                        state.Todo.SetStateChanged();
                        break;
                }
                // Other action types return the state unmarked.
                return state;
            }
        }
    }
}
