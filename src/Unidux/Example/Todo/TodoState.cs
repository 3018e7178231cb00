using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Unidux.Example.Todo
{
    [Serializable]
    public class State : DvaState
    {
        public TodoState Todo = new TodoState();
    }

    [Serializable]
    public class TodoState : StateElement
    {
        public uint Index;

        public VisibilityFilter Filter = VisibilityFilter.Show_All;

        public List<Todo> List = new List<Todo>()
        {
        };

        public List<Todo> ListByFilter
        {
            get
            {
                // Builds a new list on every read, in List order. For example, with A completed
                // and B open, Show_All gives [A, B], Active gives [B] and Completed gives [A].
                return List.Where(todo =>
                {
                    return Filter == VisibilityFilter.Show_All ||
                       Filter == VisibilityFilter.Active && !todo.Completed ||
                       Filter == VisibilityFilter.Completed && todo.Completed;
                }).ToList();
            }
        }
    }

    [Serializable]
    public class Todo
    {
        public Todo(uint id = 0, string text = "", bool completed = false)
        {
            Id = id;
            Text = text;
            Completed = completed;
        }

        public uint Id;

        public string Text;

        public bool Completed;
    }
}
