/*
 * Wires a hot-fix AppDomain to call host types directly. Initialize runs each type binding's
 * Register against the domain: the SQLite loader, Action, Activator, Array, Char, and the Unity
 * rect, sprite, texture, transform and UI types. GameLogic.Awake calls it once, right after
 * creating Cls_AppDomain. It then looks up Vector2 in that domain and keeps its value-type binder
 * in a static field, so initializing a second domain overwrites the binder cached for the first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    class CLRBindings
    {
        /// <summary>
        /// Set on every Initialize call, and null when the domain holds no ValueTypeBinder for
        /// Vector2.
        /// </summary>
        internal static ILRuntime.Runtime.Enviorment.ValueTypeBinder<UnityEngine.Vector2> s_UnityEngine_Vector2_Binding_Binder = null;

        /// <summary>
        /// Initialize the CLR binding, please invoke this AFTER CLR Redirection registration
        /// </summary>
        public static void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            SQLite4Unity3d_SqliteLoder_Binding.Register(app);
            System_Action_1_ILTypeInstance_Binding.Register(app);
            System_Action_1_Object_Binding.Register(app);
            System_Action_2_Int32_Int32_Binding.Register(app);
            System_Activator_Binding.Register(app);
            System_Array_Binding.Register(app);
            System_Char_Binding.Register(app);
            UnityEngine_Rect_Binding.Register(app);
            UnityEngine_RectTransform_Binding.Register(app);
            UnityEngine_Sprite_Binding.Register(app);
            UnityEngine_Texture_Binding.Register(app);
            UnityEngine_Texture2D_Binding.Register(app);
            UnityEngine_Transform_Binding.Register(app);
            UnityEngine_UI_Button_Binding.Register(app);
            UnityEngine_UI_Graphic_Binding.Register(app);
            UnityEngine_UI_Image_Binding.Register(app);
            UnityEngine_UI_Scrollbar_Binding.Register(app);
            UnityEngine_UI_Slider_Binding.Register(app);

            // Null unless a Vector2 value-type binder was registered before; the bindings then box the value.
            ILRuntime.CLR.TypeSystem.CLRType __clrType = null;
            __clrType = (ILRuntime.CLR.TypeSystem.CLRType)app.GetType(typeof(UnityEngine.Vector2));
            // The as cast yields null instead of throwing when the domain's binder is missing or
            // is for another type.
            s_UnityEngine_Vector2_Binding_Binder = __clrType.ValueTypeBinder as ILRuntime.Runtime.Enviorment.ValueTypeBinder<UnityEngine.Vector2>;
        }
    }
}
