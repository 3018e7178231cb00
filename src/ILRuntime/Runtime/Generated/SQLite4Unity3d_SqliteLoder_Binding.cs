/*
 * Routes the interpreter's calls to the static SqliteLoder.Connection getter to a direct native
 * call instead of a reflective one. Register looks up the getter and hands it to the AppDomain,
 * and the handler runs the getter and writes its result onto the interpreter stack.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    unsafe class SQLite4Unity3d_SqliteLoder_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(SQLite4Unity3d.SqliteLoder);

            args = new Type[] { };
            method = type.GetMethod("get_Connection", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Connection_0);
        }

        static StackObject* get_Connection_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // The getter takes no arguments, so the result goes into the current stack top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            SQLite4Unity3d.SQLiteConnection result = SQLite4Unity3d.SqliteLoder.Connection;

            object resultObject = result;
            // When the connection is an adaptor wrapping an interpreted instance, script code
            // receives that instance rather than the adaptor.
            if (resultObject is CrossBindingAdaptorType)
            {
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)resultObject).ILInstance, false);
            }
            return ILIntepreter.PushObject(__ret, __mStack, result, false);
        }
    }
}
