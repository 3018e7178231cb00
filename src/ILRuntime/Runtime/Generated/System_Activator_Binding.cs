/*
 * Binds three Activator.CreateInstance overloads for the interpreter: (Type, object[]), the
 * generic CreateInstance<ILTypeInstance>() and (Type). The non-generic overloads are found by
 * their exact parameter lists. The generic one is found by grouping every generic method
 * definition on Activator by name and taking the first CreateInstance definition that fits. Each
 * handler pops its arguments, calls Activator and pushes the new object in their place.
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
    unsafe class System_Activator_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Activator);

            args = new Type[] { typeof(Type), typeof(object[]) };
            method = type.GetMethod("CreateInstance", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, CreateInstance_0);

            // Collects only generic method definitions, keyed by name, so the generic overload can
            // be matched apart from the non-generic ones found by GetMethod.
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

            args = new Type[] { typeof(ILTypeInstance) };
            if (genericMethods.TryGetValue("CreateInstance", out list))
            {
                foreach (MethodInfo m in list)
                {
                    // Only the first definition that takes ILTypeInstance as its type argument and
                    // returns ILTypeInstance is closed and registered, and the break skips any
                    // later candidates. If none fits, no redirection is registered for it.
                    if (m.MatchGenericParameters(args, typeof(ILTypeInstance)))
                    {
                        method = m.MakeGenericMethod(args);
                        app.RegisterCLRMethodRedirection(method, CreateInstance_1);
                        break;
                    }
                }
            }

            args = new Type[] { typeof(Type) };
            method = type.GetMethod("CreateInstance", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, CreateInstance_2);
        }

        static StackObject* CreateInstance_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            // There are two arguments: the object[] is one slot below esp and the Type two below.
            // The created object overwrites the Type's slot.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            object[] constructorArgs = (object[])typeof(object[]).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            ptr = ILIntepreter.Minus(__esp, 2);
            Type targetType = (Type)typeof(Type).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            object result = Activator.CreateInstance(targetType, constructorArgs);
            // This result is declared as object, and the last flag is passed as true, unlike the
            // typed results pushed in the other handlers.
            return ILIntepreter.PushObject(__ret, __mStack, result, true);
        }

        static StackObject* CreateInstance_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // There are no arguments, so the new ILTypeInstance is pushed at the current top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            ILTypeInstance result = Activator.CreateInstance<ILTypeInstance>();
            return ILIntepreter.PushObject(__ret, __mStack, result, false);
        }

        static StackObject* CreateInstance_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            // There is one argument, the Type, and its slot receives the created object.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            StackObject* ptr = ILIntepreter.Minus(__esp, 1);
            Type targetType = (Type)typeof(Type).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            object result = Activator.CreateInstance(targetType);
            return ILIntepreter.PushObject(__ret, __mStack, result, true);
        }
    }
}
