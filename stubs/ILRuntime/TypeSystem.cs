// Stand-in for ILRuntime.CLR.TypeSystem, ILRuntime.CLR.Method and ILRuntime.CLR.Utils (ILRuntime hot-fix
// interpreter): the type handles the app domain hands out, the method handle passed to redirections, and the
// conversion of raw stack values (an int slot to bool/char/enum/..., a float to double) to the CLR type wanted.
// Field indexes of CLRType are the fields' metadata tokens (FieldInfo.MetadataToken).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

namespace ILRuntime.CLR.TypeSystem
{
    public interface IType
    {
        Type TypeForCLR { get; }
    }

    public class CLRType : IType
    {
        readonly ILRuntime.Runtime.Enviorment.AppDomain domain;
        readonly int id;

        public CLRType(Type t, ILRuntime.Runtime.Enviorment.AppDomain domain, int id) { TypeForCLR = t; this.domain = domain; this.id = id; }

        public Type TypeForCLR { get; }
        public ValueTypeBinder ValueTypeBinder => domain.ValueTypeBinders.TryGetValue(TypeForCLR, out ValueTypeBinder b) ? b : null;
        public override int GetHashCode() => id;

        FieldInfo Field(int token)
            => TypeForCLR.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                   .First(f => f.MetadataToken == token);

        public void SetFieldValue(int hash, ref object target, object value) => Field(hash).SetValue(target, value);
        public void SetStaticFieldValue(int hash, object value) => Field(hash).SetValue(null, value);
    }

    // A type defined in the hot-fix assembly. Nothing is interpreted here, so the app domain never makes one.
    public class ILType : IType
    {
        public ILType(Type t) { TypeForCLR = t; }
        public Type TypeForCLR { get; }
        public ILTypeStaticInstance StaticInstance { get; } = new ILTypeStaticInstance();
    }
}

namespace ILRuntime.CLR.Method
{
    public class CLRMethod
    {
        public CLRMethod(MethodBase method, ILRuntime.Runtime.Enviorment.AppDomain domain) { MethodBase = method; AppDomain = domain; }
        public MethodBase MethodBase { get; }
        public ILRuntime.Runtime.Enviorment.AppDomain AppDomain { get; }
    }
}

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        public static object CheckCLRTypes(this Type pt, object obj)
        {
            if (obj == null) return null;
            if (pt.IsByRef) pt = pt.GetElementType();
            if (pt.IsInstanceOfType(obj)) return obj;
            Type target = Nullable.GetUnderlyingType(pt) ?? pt;
            if (target.IsEnum) return Enum.ToObject(target, obj);
            if (!target.IsPrimitive) return obj;
            switch (obj)
            {
                case int i:
                    switch (Type.GetTypeCode(target))
                    {
                        case TypeCode.Boolean: return i != 0;
                        case TypeCode.Char: return unchecked((char)i);
                        case TypeCode.SByte: return unchecked((sbyte)i);
                        case TypeCode.Byte: return unchecked((byte)i);
                        case TypeCode.Int16: return unchecked((short)i);
                        case TypeCode.UInt16: return unchecked((ushort)i);
                        case TypeCode.UInt32: return unchecked((uint)i);
                    }
                    break;
                case long l:
                    if (target == typeof(ulong)) return unchecked((ulong)l);
                    break;
            }
            return Convert.ChangeType(obj, target);
        }

        // True when the generic definition, closed over genericArguments, returns returnType and takes parameters.
        public static bool MatchGenericParameters(this MethodInfo m, Type[] genericArguments, Type returnType, params Type[] parameters)
        {
            if (!m.IsGenericMethodDefinition || m.GetGenericArguments().Length != genericArguments.Length) return false;
            MethodInfo closed;
            try { closed = m.MakeGenericMethod(genericArguments); }
            catch (ArgumentException) { return false; }
            return closed.ReturnType == returnType && closed.GetParameters().Select(p => p.ParameterType).SequenceEqual(parameters);
        }
    }
}
