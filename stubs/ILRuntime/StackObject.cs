// Stand-in for ILRuntime.Runtime.Stack (ILRuntime hot-fix interpreter): the interpreter's evaluation-stack slot.
// Layout as the generated bindings read it: an int, float, bool (0/1), char or enum is held in the slot itself
// (`Value`, a float as its bits `*(float*)&Value`, a long/double across `Value`+`ValueLow`); an object lives in the
// managed list and `Value` is its index there. Field/array references keep the owner's index in `Value` and the
// field token / array index in `ValueLow`; a stack reference keeps the target slot's address in `Value`+`ValueLow`.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ILRuntime.Runtime.Stack
{
    public enum ObjectTypes
    {
        Null, Integer, Long, Float, Double, StackObjectReference, StaticFieldReference, Object, FieldReference, ArrayReference,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;
        public int ValueLow;

        public static unsafe object ToObject(StackObject* esp, ILRuntime.Runtime.Enviorment.AppDomain appdomain, IList<object> mStack)
        {
            switch (esp->ObjectType)
            {
                case ObjectTypes.Null: return null;
                case ObjectTypes.Integer: return esp->Value;
                case ObjectTypes.Long: return *(long*)&esp->Value;
                case ObjectTypes.Float: return *(float*)&esp->Value;
                case ObjectTypes.Double: return *(double*)&esp->Value;
                case ObjectTypes.Object: return mStack[esp->Value];
                default: throw new NotSupportedException("stack slot type " + esp->ObjectType);
            }
        }
    }
}
