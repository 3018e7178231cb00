/*
 * Binds Action<int, int>.Invoke to Invoke_0, which takes two int arguments and the delegate from
 * the interpreter stack and invokes the delegate with them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    unsafe class System_Action_2_Int32_Int32_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Action<int, int>);

            args = new Type[] { typeof(int), typeof(int) };
            method = type.GetMethod("Invoke", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Invoke_0);
        }

        static StackObject* Invoke_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            // Three slots are used: the delegate is three below esp, the first int two below and
            // the second int one below. For example, Invoke(4, 7) leaves 7 on top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            // Ints are read straight from the slot's Value field and are not freed, because these
            // slots hold no managed object. Only the delegate slot is freed.
            int arg2 = ptr->Value;

            ptr = ILIntepreter.Minus(__esp, 2);
            int arg1 = ptr->Value;

            ptr = ILIntepreter.Minus(__esp, 3);
            Action<int, int> instance = (Action<int, int>)typeof(Action<int, int>).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            instance.Invoke(arg1, arg2);

            return __ret;
        }
    }
}
