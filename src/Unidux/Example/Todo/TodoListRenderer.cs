using UnityEngine;
using UniRx;

namespace Unidux.Example.Todo
{
    public class TodoListRenderer : BaseListRenderer<TodoCellRenderer, Todo>
    {
        public TodoCellRenderer Cell;

        private void Start()
        {
#pragma warning disable 0612
            Unidux.Subject
                .Where(state => state.Todo.IsStateChanged)
                .StartWith(Unidux.State)
                .Subscribe(state =>
                {
                    Render(transform, Cell, state.Todo.ListByFilter);
                })
                .AddTo(this);
#pragma warning restore 0612
        }

        protected override void RenderCell(int index, TodoCellRenderer renderer, Todo value)
        {
            renderer.GetComponent<TodoToggleDispatcher>().Todo = value;
            base.RenderCell(index, renderer, value);
        }
    }
}
