// Stand-in for ILRuntime.Runtime.Intepreter (ILRuntime hot-fix interpreter): no IL is interpreted. The interpreter
// object carries the app domain and the managed half of the stack; the static helpers move values on and off the
// native StackObject slots exactly as the generated bindings expect (see StackObject.cs for the slot layout).
// Stand-in only: `ManagedStack`, and `CallRedirection(domain, method, instance, args)` which lays the arguments out
// as the interpreter would (instance first, then the arguments left to right, a constructor without instance),
// runs the redirection registered for `method`, checks the stack came back balanced and returns the pushed result.
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Intepreter
{
    public unsafe class ILIntepreter
    {
        public ILIntepreter(ILRuntime.Runtime.Enviorment.AppDomain domain) { AppDomain = domain; }

        public ILRuntime.Runtime.Enviorment.AppDomain AppDomain { get; }
        public List<object> ManagedStack { get; } = new List<object>();

        public static StackObject* Minus(StackObject* a, int b) => a - b;

        public static StackObject* GetObjectAndResolveReference(StackObject* esp)
            => esp->ObjectType == ObjectTypes.StackObjectReference ? (StackObject*)*(long*)&esp->Value : esp;

        public static StackObject* PushObject(StackObject* esp, IList<object> mStack, object obj, bool isBox = false)
        {
            esp->ValueLow = 0;
            if (obj == null) { esp->ObjectType = ObjectTypes.Null; esp->Value = -1; return esp + 1; }
            if (!isBox)
            {
                IConvertible c = obj as IConvertible;
                switch (Type.GetTypeCode(obj.GetType()))
                {
                    case TypeCode.Boolean: esp->ObjectType = ObjectTypes.Integer; esp->Value = (bool)obj ? 1 : 0; return esp + 1;
                    case TypeCode.Char: case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16:
                    case TypeCode.UInt16: case TypeCode.Int32: case TypeCode.UInt32:
                        esp->ObjectType = ObjectTypes.Integer; esp->Value = unchecked((int)c.ToInt64(null)); return esp + 1;
                    case TypeCode.Int64: esp->ObjectType = ObjectTypes.Long; *(long*)&esp->Value = c.ToInt64(null); return esp + 1;
                    case TypeCode.UInt64: esp->ObjectType = ObjectTypes.Long; *(long*)&esp->Value = unchecked((long)c.ToUInt64(null)); return esp + 1;
                    case TypeCode.Single: esp->ObjectType = ObjectTypes.Float; *(float*)&esp->Value = (float)obj; return esp + 1;
                    case TypeCode.Double: esp->ObjectType = ObjectTypes.Double; *(double*)&esp->Value = (double)obj; return esp + 1;
                }
            }
            esp->ObjectType = ObjectTypes.Object;
            esp->Value = mStack.Count;
            mStack.Add(obj);
            return esp + 1;
        }

        // Releases a slot; a managed value on top of the managed stack is popped from it.
        public void Free(StackObject* esp)
        {
            if (esp->ObjectType == ObjectTypes.Object || esp->ObjectType == ObjectTypes.FieldReference || esp->ObjectType == ObjectTypes.ArrayReference)
            {
                int idx = esp->Value;
                if (idx == ManagedStack.Count - 1) ManagedStack.RemoveAt(idx);
                else if (idx >= 0 && idx < ManagedStack.Count) ManagedStack[idx] = null;
            }
            esp->ObjectType = ObjectTypes.Null;
            esp->Value = -1;
            esp->ValueLow = 0;
        }

        public static object CallRedirection(ILRuntime.Runtime.Enviorment.AppDomain domain, MethodBase method, object instance, params object[] args)
        {
            if (!domain.TryGetRedirection(method, out CLRRedirectionDelegate redirect))
                throw new InvalidOperationException("no redirection registered for " + method.DeclaringType + "." + method.Name);
            args = args ?? new object[0];
            ParameterInfo[] ps = method.GetParameters();
            if (ps.Length != args.Length) throw new ArgumentException("expected " + ps.Length + " arguments");
            bool isCtor = method is ConstructorInfo;
            var intp = new ILIntepreter(domain);
            StackObject* stackBase = stackalloc StackObject[args.Length + 2];
            StackObject* esp = stackBase;
            if (!method.IsStatic && !isCtor) esp = PushObject(esp, intp.ManagedStack, instance, true);
            for (int i = 0; i < args.Length; i++)
            {
                Type pt = ps[i].ParameterType;
                bool inline = pt.IsPrimitive || pt.IsEnum;
                esp = PushObject(esp, intp.ManagedStack, inline ? pt.CheckCLRTypes(args[i]) : args[i], !inline);
            }
            Type resultType = isCtor ? method.DeclaringType : ((MethodInfo)method).ReturnType;
            bool hasResult = resultType != typeof(void);
            StackObject* ret = redirect(intp, esp, intp.ManagedStack, new CLRMethod(method, domain), isCtor);
            if (ret != stackBase + (hasResult ? 1 : 0))
                throw new InvalidOperationException("redirection of " + method.Name + " left the stack unbalanced");
            return hasResult ? resultType.CheckCLRTypes(StackObject.ToObject(ret - 1, domain, intp.ManagedStack)) : null;
        }
    }

    // An object of a hot-fix type: its fields by index.
    public class ILTypeInstance
    {
        readonly List<object> fields = new List<object>();

        public ILTypeInstance() { }

        public object this[int index]
        {
            get => index < fields.Count ? fields[index] : null;
            set { while (fields.Count <= index) fields.Add(null); fields[index] = value; }
        }
    }

    // The static fields of a hot-fix type.
    public class ILTypeStaticInstance : ILTypeInstance { }
}
