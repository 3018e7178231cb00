/*
 * Redirects interpreted calls to a set of UnityEngine and UnityEngine.UI members, so that script
 * code running in the ILRuntime interpreter calls them directly instead of going through
 * reflection. Each binding class has a Register method that finds the exact constructor or
 * accessor by reflection and maps it to a static handler with RegisterCLRMethodRedirection;
 * Register must run on the AppDomain before scripts call these members. Every handler follows one
 * stack layout: the last argument is at __esp - 1, and the instance, if there is one, sits below
 * the first argument. Each handler reads the slots from the top down, releases managed slots,
 * calls the real member, and writes any result into the lowest slot it consumed. Vector2 values go
 * through the shared binder in CLRBindings when it is set, and travel as boxed objects when it is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class UnityEngine_Rect_Binding
    {
        /// <summary>
        /// Registers a lambda with the AppDomain that yields a default Rect, so the runtime can
        /// obtain a Rect value through it, and redirects the four-Single Rect constructor to
        /// Ctor_0.
        /// </summary>
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits lookups to members declared on the type itself, so a member
            // inherited with the same signature is not matched; every Register below uses the same
            // flag set.
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.Rect);
            app.RegisterCLRCreateDefaultInstance(type, () => new UnityEngine.Rect());
            args = new Type[]{typeof(System.Single), typeof(System.Single), typeof(System.Single), typeof(System.Single)};
            // The Type array must match the constructor's parameter list exactly and in order,
            // here four Single values.
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }


        /// <summary>
        /// Copies a Rect back into the storage that a stack reference points to. Rect is a struct,
        /// so a change made to a local copy only reaches the script's variable, field, static field
        /// or array element once it is written back here. The switch handles four cases: a
        /// managed-stack object slot, an instance field, a static field and an array element. Any
        /// other ObjectTypes value matches no case, and nothing is written.
        /// </summary>
        static void WriteBackInstance(ILRuntime.Runtime.Enviorment.AppDomain __domain, ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method, IList<object> __mStack, ref UnityEngine.Rect instance_of_this_method)
        {
            // Follows the reference chain first, so the switch sees the final storage location
            // rather than an intermediate by-ref slot.
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.GetObjectAndResolveReference(ptr_of_this_method);
            switch(ptr_of_this_method->ObjectType)
            {
                case ILRuntime.Runtime.Stack.ObjectTypes.Object:
                    {
                        // Value is an index into the managed stack list, and the Rect replaces the
                        // content of that slot.
                        __mStack[ptr_of_this_method->Value] = instance_of_this_method;
                    }
                    break;
                case ILRuntime.Runtime.Stack.ObjectTypes.FieldReference:
                    {
                        // For a field reference, Value indexes the owning object on the managed
                        // stack and ValueLow is the field index within that object.
                        var ___obj = __mStack[ptr_of_this_method->Value];
                        if(___obj is ILRuntime.Runtime.Intepreter.ILTypeInstance)
                        {
                            ((ILRuntime.Runtime.Intepreter.ILTypeInstance)___obj)[ptr_of_this_method->ValueLow] = instance_of_this_method;
                        }
                        else
                        {
                            // An owner that is not a script instance is looked up as a CLRType,
                            // which sets field number ValueLow on it.
                            var t = __domain.GetType(___obj.GetType()) as ILRuntime.CLR.TypeSystem.CLRType;
                            t.SetFieldValue(ptr_of_this_method->ValueLow, ref ___obj, instance_of_this_method);
                        }
                    }
                    break;
                case ILRuntime.Runtime.Stack.ObjectTypes.StaticFieldReference:
                    {
                        // For a static field, Value identifies the declaring type through
                        // __domain.GetType and ValueLow is the static field index. Script types
                        // keep their statics in StaticInstance, and CLR types set them through
                        // SetStaticFieldValue.
                        var t = __domain.GetType(ptr_of_this_method->Value);
                        if(t is ILRuntime.CLR.TypeSystem.ILType)
                        {
                            ((ILRuntime.CLR.TypeSystem.ILType)t).StaticInstance[ptr_of_this_method->ValueLow] = instance_of_this_method;
                        }
                        else
                        {
                            ((ILRuntime.CLR.TypeSystem.CLRType)t).SetStaticFieldValue(ptr_of_this_method->ValueLow, instance_of_this_method);
                        }
                    }
                    break;
                 case ILRuntime.Runtime.Stack.ObjectTypes.ArrayReference:
                    {
                        // Value indexes the array on the managed stack and ValueLow is the element
                        // index within it.
                        var instance_of_arrayReference = __mStack[ptr_of_this_method->Value] as UnityEngine.Rect[];
                        instance_of_arrayReference[ptr_of_this_method->ValueLow] = instance_of_this_method;
                    }
                    break;
            }
        }



    }
    /// <summary>
    /// Exposes RectTransform.anchoredPosition to scripts as a getter and setter pair, and moves the
    /// Vector2 through the shared binder when one is registered.
    /// </summary>
    unsafe class UnityEngine_RectTransform_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.RectTransform);

            args = new Type[]{};
            // Property accessors are looked up by their get_ and set_ method names; the getter
            // takes no parameters and the setter takes exactly one Vector2.
            method = type.GetMethod("get_anchoredPosition", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_anchoredPosition_0);
            args = new Type[]{typeof(UnityEngine.Vector2)};
            method = type.GetMethod("set_anchoredPosition", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_anchoredPosition_1);

        }


        /// <summary>
        /// Handles the getter. It consumes one slot, the RectTransform instance, and writes the
        /// Vector2 result into that same slot.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* get_anchoredPosition_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // __ret is the lowest consumed slot. When the instance is the only input, that is
            // __esp - 1, the same slot ptr_of_this_method points to.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.RectTransform instance_of_this_method = (UnityEngine.RectTransform)typeof(UnityEngine.RectTransform).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The instance slot is released before the result is written to __ret, which is the
            // same position.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.anchoredPosition;
			// When a Vector2 binder is registered, PushValue writes the struct into __ret and the
			// handler advances past it itself by returning __ret + 1. When no binder is
			// registered, PushObject stores the boxed value and returns the new top.
			if (CLRBindings.s_UnityEngine_Vector2_Binding_Binder != null) {
                CLRBindings.s_UnityEngine_Vector2_Binding_Binder.PushValue(ref result_of_this_method, __intp, __ret, __mStack);
				return __ret + 1;
			}
			else {
				return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
			}
        }

        /// <summary>
        /// Handles the setter. It consumes two slots, the Vector2 at __esp - 1 above the
        /// RectTransform at __esp - 2, and pushes nothing.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* set_anchoredPosition_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.Vector2 @value;
            // Starts from default so that ParseValue, which takes the struct by ref, fills a
            // variable that is already initialized.
            @value = default(UnityEngine.Vector2);
            // Free is called only on the fallback branch; on the binder branch, true is passed as
            // ParseValue's last argument instead.
            if (CLRBindings.s_UnityEngine_Vector2_Binding_Binder != null) {
                CLRBindings.s_UnityEngine_Vector2_Binding_Binder.ParseValue(ref @value, __intp, ptr_of_this_method, __mStack, true);
            }
            else {
                @value = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
                __intp.Free(ptr_of_this_method);
            }

            // The instance is read after the argument because it sits lower on the stack.
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            UnityEngine.RectTransform instance_of_this_method = (UnityEngine.RectTransform)typeof(UnityEngine.RectTransform).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.anchoredPosition = value;

            // Returning __ret, the former instance slot, pops both consumed slots and leaves no
            // return value.
            return __ret;
        }

    }
    /// <summary>
    /// Exposes the static Sprite.Create(Texture2D, Rect, Vector2) overload to scripts.
    /// </summary>
    unsafe class UnityEngine_Sprite_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.Sprite);

            args = new Type[]{typeof(UnityEngine.Texture2D), typeof(UnityEngine.Rect), typeof(UnityEngine.Vector2)};
            method = type.GetMethod("Create", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Create_0);

        }


        /// <summary>
        /// This is a static call, so there is no instance slot. Texture, rect and pivot occupy
        /// __esp - 3, __esp - 2 and __esp - 1, and the new Sprite replaces the texture slot.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* Create_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.Vector2 @pivot;
            @pivot = default(UnityEngine.Vector2);
            if (CLRBindings.s_UnityEngine_Vector2_Binding_Binder != null) {
                CLRBindings.s_UnityEngine_Vector2_Binding_Binder.ParseValue(ref @pivot, __intp, ptr_of_this_method, __mStack, true);
            }
            else {
                // When no binder is registered, the pivot travels as a boxed object and its slot
                // is released, as in the anchoredPosition setter.
                @pivot = (UnityEngine.Vector2)typeof(UnityEngine.Vector2).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
                __intp.Free(ptr_of_this_method);
            }

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            // Rect is read as a boxed object through ToObject and then cast; no Rect binder is
            // consulted here.
            UnityEngine.Rect @rect = (UnityEngine.Rect)typeof(UnityEngine.Rect).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            UnityEngine.Texture2D @texture = (UnityEngine.Texture2D)typeof(UnityEngine.Texture2D).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            var result_of_this_method = UnityEngine.Sprite.Create(texture, rect, pivot);

            // The Sprite is stored as a managed-stack object at __ret, the former texture slot, so
            // one value is left on the stack.
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }


    }
    /// <summary>
    /// Exposes the width and height getters of Texture, which return plain ints.
    /// </summary>
    unsafe class UnityEngine_Texture_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.Texture);

            args = new Type[]{};
            method = type.GetMethod("get_width", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_width_0);
            args = new Type[]{};
            method = type.GetMethod("get_height", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_height_1);

        }


        /// <summary>
        /// Consumes the instance slot and writes the int result inline into that slot, with no
        /// managed-stack entry.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* get_width_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.Texture instance_of_this_method = (UnityEngine.Texture)typeof(UnityEngine.Texture).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.width;

            // Integer results are stored in the StackObject itself: ObjectType marks the kind and
            // Value holds the number. For example, a texture 256 pixels wide leaves {Integer, 256}
            // at __ret.
            __ret->ObjectType = ILRuntime.Runtime.Stack.ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            // Returning __ret + 1 leaves exactly one value, the width, on top of the stack.
            return __ret + 1;
        }

        /// <summary>
        /// Same layout as get_width_0; it returns the height as an inline Integer.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* get_height_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.Texture instance_of_this_method = (UnityEngine.Texture)typeof(UnityEngine.Texture).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.height;

            __ret->ObjectType = ILRuntime.Runtime.Stack.ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }


    }
    /// <summary>
    /// Exposes the Texture2D(int, int) constructor to scripts.
    /// </summary>
    unsafe class UnityEngine_Texture2D_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.Texture2D);
            args = new Type[]{typeof(System.Int32), typeof(System.Int32)};
            method = type.GetConstructor(flag, null, args, null);
            // Only the constructor with two Int32 parameters is redirected here.
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }



        /// <summary>
        /// Builds a Texture2D from two inline ints. Integer arguments live inside the StackObject,
        /// so they are read from Value and no Free call is needed. isNewObj is not consulted, and
        /// the object is always created directly.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* Ctor_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // The last argument comes first: for new Texture2D(64, 32), height 32 is at __esp - 1
            // and width 64 is at __esp - 2.
            System.Int32 @height = ptr_of_this_method->Value;
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            System.Int32 @width = ptr_of_this_method->Value;


            var result_of_this_method = new UnityEngine.Texture2D(width, height);

            // The new texture is written over the width slot at __ret = __esp - 2, leaving one
            // object on the stack.
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }



    }
    /// <summary>
    /// Exposes Transform.SetParent(Transform, bool) and Transform.Find(string) to scripts.
    /// </summary>
    unsafe class UnityEngine_Transform_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.Transform);

            args = new Type[]{typeof(UnityEngine.Transform), typeof(System.Boolean)};
            method = type.GetMethod("SetParent", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetParent_0);
            args = new Type[]{typeof(System.String)};
            method = type.GetMethod("Find", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Find_1);

        }


        /// <summary>
        /// Consumes three slots, which are the instance, the parent and the flag from bottom to
        /// top. It pushes nothing because SetParent returns void.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* SetParent_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // The bool is stored inline as an int. Only exactly 1 reads as true, so 0 and any
            // other value give false.
            System.Boolean @worldPositionStays = ptr_of_this_method->Value == 1;
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            UnityEngine.Transform @p = (UnityEngine.Transform)typeof(UnityEngine.Transform).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            UnityEngine.Transform instance_of_this_method = (UnityEngine.Transform)typeof(UnityEngine.Transform).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.SetParent(p, worldPositionStays);

            // Returning __ret = __esp - 3 pops all three consumed slots.
            return __ret;
        }

        /// <summary>
        /// Consumes the name argument and the Transform instance, then replaces the instance slot
        /// with whatever Find returns.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* Find_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // Strings travel as managed-stack objects, so this slot is released after it is read,
            // unlike the inline bool and int arguments in other handlers.
            System.String @n = (System.String)typeof(System.String).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            UnityEngine.Transform instance_of_this_method = (UnityEngine.Transform)typeof(UnityEngine.Transform).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Find returns null when no child matches, and that null is pushed like any other
            // result.
            var result_of_this_method = instance_of_this_method.Find(n);

            object obj_result_of_this_method = result_of_this_method;
            // If the result is a cross-binding adaptor, the script-side ILInstance it wraps is
            // pushed instead of the adaptor, so script code gets its own object back. A null
            // result fails the is-test and is pushed unchanged.
            if(obj_result_of_this_method is ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType)
            {
                return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, ((ILRuntime.Runtime.Enviorment.CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }


    }
    /// <summary>
    /// Exposes the Button.onClick getter so scripts can reach the click event object.
    /// </summary>
    unsafe class UnityEngine_UI_Button_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.UI.Button);

            args = new Type[]{};
            method = type.GetMethod("get_onClick", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_onClick_0);

        }


        /// <summary>
        /// Consumes the Button instance and replaces it with the onClick object, stored as a
        /// managed-stack reference.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* get_onClick_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.UI.Button instance_of_this_method = (UnityEngine.UI.Button)typeof(UnityEngine.UI.Button).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.onClick;

            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }


    }
    /// <summary>
    /// Exposes the Graphic.rectTransform getter to scripts.
    /// </summary>
    unsafe class UnityEngine_UI_Graphic_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.UI.Graphic);

            args = new Type[]{};
            method = type.GetMethod("get_rectTransform", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_rectTransform_0);

        }


        /// <summary>
        /// Replaces the Graphic instance slot with its RectTransform, which script code can then
        /// pass to the anchoredPosition handlers above.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* get_rectTransform_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.UI.Graphic instance_of_this_method = (UnityEngine.UI.Graphic)typeof(UnityEngine.UI.Graphic).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.rectTransform;

            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }


    }
    /// <summary>
    /// Exposes only the Image.sprite setter to scripts.
    /// </summary>
    unsafe class UnityEngine_UI_Image_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.UI.Image);

            args = new Type[]{typeof(UnityEngine.Sprite)};
            method = type.GetMethod("set_sprite", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_sprite_0);

        }


        /// <summary>
        /// Consumes the Sprite argument at __esp - 1 and the Image at __esp - 2, assigns the
        /// sprite, and returns __ret so that both slots are popped with no result.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* set_sprite_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.Sprite @value = (UnityEngine.Sprite)typeof(UnityEngine.Sprite).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            UnityEngine.UI.Image instance_of_this_method = (UnityEngine.UI.Image)typeof(UnityEngine.UI.Image).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.sprite = value;

            return __ret;
        }


    }
    unsafe partial class UnityEngine_UI_Scrollbar_Binding
    {
        /// <summary>
        /// Registers the onValueChanged getter and the value setter. The setter lookup requires
        /// exactly one Single parameter.
        /// </summary>
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.UI.Scrollbar);

            args = new Type[]{};
            method = type.GetMethod("get_onValueChanged", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_onValueChanged_0);
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_value", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_value_1);

        }


        /// <summary>
        /// Consumes the Scrollbar instance and replaces it with its onValueChanged event object,
        /// stored as a managed-stack reference.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* get_onValueChanged_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.UI.Scrollbar instance_of_this_method = (UnityEngine.UI.Scrollbar)typeof(UnityEngine.UI.Scrollbar).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.onValueChanged;

            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }


    }
    unsafe partial class UnityEngine_UI_Slider_Binding
    {
        /// <summary>
        /// Registers the Slider onValueChanged getter and the value setter. The setter lookup
        /// requires exactly one Single parameter, as for Scrollbar.
        /// </summary>
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] args;
            Type type = typeof(UnityEngine.UI.Slider);

            args = new Type[]{};
            method = type.GetMethod("get_onValueChanged", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_onValueChanged_0);
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_value", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_value_1);

        }


        /// <summary>
        /// Consumes the Slider instance and replaces it with its onValueChanged event object,
        /// stored as a managed-stack reference.
        /// </summary>
        static ILRuntime.Runtime.Stack.StackObject* get_onValueChanged_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.UI.Slider instance_of_this_method = (UnityEngine.UI.Slider)typeof(UnityEngine.UI.Slider).CheckCLRTypes(ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.onValueChanged;

            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }


    }

}
