/*
 * Binds the generic Array.Empty<T>, closed over object, for the interpreter. Register collects
 * Array's generic method definitions by name, closes the first Empty definition that returns
 * object[] with the type argument object, and maps it to Empty_0. That handler takes no stack
 * arguments and pushes the resulting array.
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
    unsafe class System_Array_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            Type type = typeof(Array);
            MethodBase method;
            Type[] args;

            Dictionary<string, List<MethodInfo>> genericMethods = new Dictionary<string, List<MethodInfo>>();
            List<MethodInfo> list = null;
            foreach (MethodInfo m in type.GetMethods())
            {
                if (m.IsGenericMethodDefinition)
                {
                    if (!genericMethods.TryGetValue(m.Name, out list))
                    {
                        list = new List<MethodInfo>();
                        genericMethods[m.Name] = list;
                    }
                    list.Add(m);
                }
            }

            args = new Type[] { typeof(object) };
            if (genericMethods.TryGetValue("Empty", out list))
            {
                foreach (MethodInfo m in list)
                {
                    // The break keeps only the first matching definition. If Empty is absent or no
                    // definition matches, no redirection is registered.
                    if (m.MatchGenericParameters(args, typeof(object[])))
                    {
                        method = m.MakeGenericMethod(args);
                        app.RegisterCLRMethodRedirection(method, Empty_0);
                        break;
                    }
                }
            }
        }

        static StackObject* Empty_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            // Array.Empty<object>() yields a zero-length object[], which is pushed at the stack
            // top since no arguments were consumed.
            object[] result = Array.Empty<object>();
            return ILIntepreter.PushObject(__ret, __mStack, result, false);
        }
    }
}
