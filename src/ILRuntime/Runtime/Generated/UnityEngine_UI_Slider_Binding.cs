/*
 * Runs Slider.value's setter for interpreted code. The float argument sits on top of the stack and
 * the Slider in the slot beneath. After reading the instance it frees that slot and sets the
 * value. It returns the lower slot, so both arguments leave the stack and no return value is
 * pushed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class UnityEngine_UI_Slider_Binding
    {
        static ILRuntime.Runtime.Stack.StackObject* set_value_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // Value holds the float's raw bits, so they are reinterpreted as a float rather than
            // cast from an int.
            System.Single @value = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            UnityEngine.UI.Slider instance_of_this_method = (UnityEngine.UI.Slider)typeof(UnityEngine.UI.Slider).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.value = value;

            return __ret;
        }
    }
}
