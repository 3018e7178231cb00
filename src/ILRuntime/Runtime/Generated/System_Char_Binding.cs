/*
 * Registers a factory so the interpreter builds char arrays directly; for example, size 4 yields
 * new char[4].
 */
using System;

namespace ILRuntime.Runtime.Generated
{
    class System_Char_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            Type type = typeof(char);
            app.RegisterCLRCreateArrayInstance(type, size => new char[size]);
        }
    }
}
