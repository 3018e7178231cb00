// Stand-in for ILRuntime.Runtime.Enviorment (ILRuntime hot-fix interpreter): the app domain the generated bindings
// register with. No IL is loaded or interpreted: hot-fix types are the CLR types of the loaded assemblies.
// It records method redirections (query with `TryGetRedirection`, run one with `ILIntepreter.CallRedirection`)
// and value-type binders (the instance creators are not kept: nothing creates hot-fix objects), hands out one IType per
// type (`GetType(Type)`, `GetType(int id)`, `GetType(string fullName)`), and `Invoke(typeName, methodName, instance,
// args)` calls a method found by name and argument count through reflection (null when the type or method is missing).
// A binder registered with `RegisterValueTypeBinder(typeof(T), binder)` is read back as
// `((CLRType)domain.GetType(typeof(T))).ValueTypeBinder`. `ValueTypeBinder<T>` is concrete here: it keeps the value
// boxed in the managed stack, so `new ValueTypeBinder<Vector2>()` is a working binder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Enviorment
{
    public unsafe delegate StackObject* CLRRedirectionDelegate(ILIntepreter intp, StackObject* esp, IList<object> mStack, CLRMethod method, bool isNewObj);
    public delegate object CLRCreateDefaultInstanceDelegate();
    public delegate object CLRCreateArrayInstanceDelegate(int size);

    public interface CrossBindingAdaptorType
    {
        ILTypeInstance ILInstance { get; }
    }

    public abstract class ValueTypeBinder
    {
        public CLRType CLRType { get; internal set; }
    }

    public unsafe class ValueTypeBinder<T> : ValueTypeBinder where T : struct
    {
        public virtual void PushValue(ref T ins, ILIntepreter intp, StackObject* ptr, IList<object> mStack)
            => ILIntepreter.PushObject(ptr, mStack, ins, true);

        public virtual void ParseValue(ref T ins, ILIntepreter intp, StackObject* ptr, IList<object> mStack, bool shouldFree = true)
        {
            ins = (T)typeof(T).CheckCLRTypes(StackObject.ToObject(ptr, intp.AppDomain, mStack));
            if (shouldFree) intp.Free(ptr);
        }
    }

    public class AppDomain
    {
        readonly Dictionary<MethodBase, CLRRedirectionDelegate> redirections = new Dictionary<MethodBase, CLRRedirectionDelegate>(new MethodComparer());
        readonly Dictionary<Type, IType> types = new Dictionary<Type, IType>();
        readonly List<IType> typesById = new List<IType>();

        public Dictionary<Type, ValueTypeBinder> ValueTypeBinders { get; } = new Dictionary<Type, ValueTypeBinder>();

        // A binding whose reflection lookup found nothing passes null; like ILRuntime, that call is left unredirected.
        public void RegisterCLRMethodRedirection(MethodBase mi, CLRRedirectionDelegate func)
        {
            if (mi == null) { Console.Error.WriteLine("[ILRuntime] redirection skipped: method not found"); return; }
            redirections[mi] = func;
        }

        public bool TryGetRedirection(MethodBase mi, out CLRRedirectionDelegate func) => redirections.TryGetValue(mi, out func);

        public void RegisterCLRCreateDefaultInstance(Type t, CLRCreateDefaultInstanceDelegate creator) { }
        public void RegisterCLRCreateArrayInstance(Type t, CLRCreateArrayInstanceDelegate creator) { }

        public void RegisterValueTypeBinder(Type t, ValueTypeBinder binder)
        {
            ValueTypeBinders[t] = binder;
            binder.CLRType = (CLRType)GetType(t);
        }

        public IType GetType(Type t)
        {
            if (t == null) return null;
            if (!types.TryGetValue(t, out IType it))
            {
                it = new CLRType(t, this, typesById.Count);
                types[t] = it;
                typesById.Add(it);
            }
            return it;
        }

        public IType GetType(int id) => id >= 0 && id < typesById.Count ? typesById[id] : null;

        public IType GetType(string fullName)
        {
            string name = fullName.Replace('/', '+');
            foreach (Assembly asm in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(name, false);
                if (t != null) return GetType(t);
            }
            return null;
        }

        public object Invoke(string type, string method, object instance, params object[] p)
        {
            p = p ?? new object[0];
            Type t = GetType(type)?.TypeForCLR;
            if (t == null) return null;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
            MethodInfo m = t.GetMethods(flags).Where(x => x.Name == method && x.GetParameters().Length == p.Length && (instance != null || x.IsStatic))
                .OrderByDescending(x => x.GetParameters().Select((q, i) => p[i] == null || q.ParameterType.IsInstanceOfType(p[i])).All(ok => ok)).FirstOrDefault();
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = p.Select((a, i) => ps[i].ParameterType.CheckCLRTypes(a)).ToArray();
            try { return m.Invoke(m.IsStatic ? null : instance, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        // Same method whichever type it was reflected from.
        sealed class MethodComparer : IEqualityComparer<MethodBase>
        {
            public bool Equals(MethodBase a, MethodBase b)
                => ReferenceEquals(a, b) || a != null && b != null && a.MetadataToken == b.MetadataToken && a.Module == b.Module
                   && a.DeclaringType == b.DeclaringType
                   && (!a.IsGenericMethod || a.GetGenericArguments().SequenceEqual(b.GetGenericArguments()));

            public int GetHashCode(MethodBase m) => m.MetadataToken ^ (m.DeclaringType?.GetHashCode() ?? 0);
        }
    }
}
