// Stand-in for the Unidux library (mattak/Unidux): StateElement / StateBase (change flags) and the Todo example's
// state base DvaState.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Unidux
{
    [Serializable]
    public class StateElement
    {
        [NonSerialized] bool mChanged;

        public bool IsStateChanged => mChanged;

        public void SetStateChanged(bool changed = true) => mChanged = changed;

        /// <summary>The state itself (if an element) and every StateElement held in its public fields/properties, recursively.</summary>
        internal static IEnumerable<StateElement> ElementsOf(object state)
        {
            var seen = new HashSet<object>();
            var stack = new Stack<object>();
            if (state != null) stack.Push(state);
            while (stack.Count > 0)
            {
                var o = stack.Pop();
                if (!seen.Add(o)) continue;
                if (o is StateElement e) yield return e;
                foreach (var f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (typeof(StateElement).IsAssignableFrom(f.FieldType) && f.GetValue(o) is object v) stack.Push(v);
                foreach (var p in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    if (typeof(StateElement).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0 && p.CanRead && p.GetValue(o) is object v) stack.Push(v);
            }
        }
    }

    [Serializable]
    public class StateBase : StateElement { }
}

namespace Unidux.Example.Todo
{
    [Serializable]
    public class DvaState : StateBase { }
}
