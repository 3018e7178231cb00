/*
 * Lets interpreted code call Action<ILTypeInstance>.Invoke through a direct handler. Register
 * binds Invoke to Invoke_0, which pops the delegate and its one argument from the interpreter
 * stack and calls the delegate.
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
    unsafe class System_Action_1_ILTypeInstance_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Action<ILTypeInstance>);

            args = new Type[] { typeof(ILTypeInstance) };
            method = type.GetMethod("Invoke", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Invoke_0);
        }

        static StackObject* Invoke_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            // Two slots are consumed, the delegate and the argument. Invoke is void, so the
            // returned top is the delegate's old slot and nothing is pushed.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            // Arguments are read from the top down: the last argument sits one slot below esp and
            // the delegate two below. Each slot is freed as soon as its value has been read.
            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            ILTypeInstance obj = (ILTypeInstance)typeof(ILTypeInstance).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            ptr = ILIntepreter.Minus(__esp, 2);
            Action<ILTypeInstance> instance = (Action<ILTypeInstance>)typeof(Action<ILTypeInstance>).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            instance.Invoke(obj);

            return __ret;
        }
    }
}
