/*
 * Every step callback here follows one pattern: check the stack size, read the CutsceneScript
 * instance from slot 1, convert the following slots in order to string, int, float or bool, call
 * the same-named CutsceneScript method, and push nothing back. A script first obtains an instance
 * through New and then calls the steps on it with colon syntax, so the instance lands in slot 1.
 * Slot order is the whole contract: the Lua arguments must follow the C# parameter order exactly,
 * and each converted value is passed on unchanged apart from the int and float casts.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.CutsceneScript to Lua with the members the class marks [ExportToLua].
    /// Not exported, since a wrap cannot reach them: IsAtStep (not public).
    /// </summary>
    public class MELVERIX_CutsceneScriptWrap
    {
        static Type classType = typeof(MELVERIX.CutsceneScript);

        public static void Register(IntPtr L)
        {
            // Each entry maps the Lua-visible name to the callback below it; the names match the
            // CutsceneScript methods, so script lines read like the C# calls.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("Name", Name),
                new LuaMethod("LengthOfTime", LengthOfTime),
                new LuaMethod("CanSkip", CanSkip),
                new LuaMethod("ReRoot", ReRoot),
                new LuaMethod("CacheObject", CacheObject),
                new LuaMethod("CreateObject", CreateObject),
                new LuaMethod("CreateMainCharacter", CreateMainCharacter),
                new LuaMethod("CreateCoCharacter", CreateCoCharacter),
                new LuaMethod("CreateMarryGroomCharacter", CreateMarryGroomCharacter),
                new LuaMethod("CreateMarryBrideCharacter", CreateMarryBrideCharacter),
                new LuaMethod("CreateMarryGuestCharacter", CreateMarryGuestCharacter),
                new LuaMethod("CreateFX", CreateFX),
                new LuaMethod("AttachShadow", AttachShadow),
                new LuaMethod("CacheChildObject", CacheChildObject),
                new LuaMethod("CacheActorBone", CacheActorBone),
                new LuaMethod("ShowOtherCharacter", ShowOtherCharacter),
                new LuaMethod("Object_WarpTo", Object_WarpTo),
                new LuaMethod("Object_Toggle", Object_Toggle),
                new LuaMethod("Object_LookAt", Object_LookAt),
                new LuaMethod("Object_Shake", Object_Shake),
                new LuaMethod("Object_Reparent0", Object_Reparent0),
                new LuaMethod("Camera_SwitchTo", Camera_SwitchTo),
                new LuaMethod("Camera_DoPath", Camera_DoPath),
                new LuaMethod("Character_PlayAnim", Character_PlayAnim),
                new LuaMethod("Animation_Play", Animation_Play),
                new LuaMethod("Animation_CrossFade", Animation_CrossFade),
                new LuaMethod("Animation_Stop", Animation_Stop),
                new LuaMethod("Animator_Play", Animator_Play),
                new LuaMethod("Animator_CrossFade", Animator_CrossFade),
                new LuaMethod("Animator_Stop", Animator_Stop),
                new LuaMethod("Animator_Active", Animator_Active),
                new LuaMethod("Actor_RouteTo", Actor_RouteTo),
                new LuaMethod("Actor_Stop", Actor_Stop),
                new LuaMethod("Actor_WarpTo", Actor_WarpTo),
                new LuaMethod("Actor_WarpToNM", Actor_WarpToNM),
                new LuaMethod("Actor_ShowWeapon", Actor_ShowWeapon),
                new LuaMethod("Actor_PlayAction", Actor_PlayAction),
                new LuaMethod("Audio_PlayPerMake", Audio_PlayPerMake),
                new LuaMethod("Audio_StopPerMake", Audio_StopPerMake),
                new LuaMethod("Audio_PlaySFX", Audio_PlaySFX),
                new LuaMethod("Audio_StopSFX", Audio_StopSFX),
                new LuaMethod("Audio_PlayBGM", Audio_PlayBGM),
                new LuaMethod("Audio_StopBGM", Audio_StopBGM),
                new LuaMethod("Event_Subtitle", Event_Subtitle),
                new LuaMethod("Event_FadeScreen", Event_FadeScreen),
                new LuaMethod("Event_PopDlg", Event_PopDlg),
                new LuaMethod("Time_SetTimeScale", Time_SetTimeScale),
                new LuaMethod("ShowOneShotFX", ShowOneShotFX),
                new LuaMethod("ShowDialog", ShowDialog),
                new LuaMethod("ChangeSkybox", ChangeSkybox),
                new LuaMethod("New", _CreateMELVERIX_CutsceneScript),
                new LuaMethod("GetClassType", GetClassType),
            };

            // No fields or properties are registered; scripts reach the object only through the
            // methods listed above.
            LuaField[] fields = new LuaField[]
            {
            };

            // Registered under its full dotted name, with LuaScriptMgr given as the base type.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.CutsceneScript", classType, regs, fields, typeof(LuaInterface.LuaScriptMgr));
        }

        /// <summary>
        /// Only a call with no arguments builds an instance; New(x) with any argument raises a Lua
        /// error. The pushed object is the one the step callbacks later read from slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_CutsceneScript(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.CutsceneScript obj = new MELVERIX.CutsceneScript();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.CutsceneScript.New");
            }

            // Reached only if luaL_error returns, which it does not under standard Lua.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Reads one string from slot 2 and forwards it to CutsceneScript.Name.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Name(IntPtr L)
        {
            // The count includes the instance in slot 1, so script:Name("intro") puts 2 values on
            // the stack and matches, while script.Name("intro") without the colon puts only 1.
            LuaScriptMgr.CheckArgsCount(L, 2);
            // The explicit cast means a slot 1 that holds some other non-null .NET object fails
            // here with an InvalidCastException.
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            obj.Name(arg0);
            // Returning 0 means the Lua call yields no values.
            return 0;
        }

        /// <summary>
        /// Slot 2 is a Lua number narrowed to float, so 12.5 arrives exactly while 0.1 keeps only
        /// single precision.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int LengthOfTime(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            obj.LengthOfTime(arg0);
            return 0;
        }

        /// <summary>
        /// Slot 2 is read with GetBoolean and passed as the only argument.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CanSkip(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
            obj.CanSkip(arg0);
            return 0;
        }

        /// <summary>
        /// Same layout as Name: instance, then one string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ReRoot(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            obj.ReRoot(arg0);
            return 0;
        }

        /// <summary>
        /// Two strings in slots 2 and 3 map to the two parameters in order; swapping them in Lua
        /// swaps them here, since nothing tells them apart.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CacheObject(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.CacheObject(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// Three strings in slots 2 to 4, so the checked count is 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateObject(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            obj.CreateObject(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Nine slots: instance, two strings, five ints in slots 4 to 8, and a float in slot 9.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateMainCharacter(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 9);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            // Each int comes from a Lua number cast with (int), which drops the fraction toward
            // zero, so 3.9 gives 3 and -3.9 gives -3.
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
            int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
            int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
            int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
            float arg7 = (float)LuaScriptMgr.GetNumber(L, 9);
            obj.CreateMainCharacter(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            return 0;
        }

        /// <summary>
        /// Five slots: instance, two strings, one int from slot 4 and a float from slot 5, the
        /// CreateMainCharacter layout with four of its five ints left out.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateCoCharacter(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 5);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            obj.CreateCoCharacter(arg0, arg1, arg2, arg3);
            return 0;
        }

        /// <summary>
        /// Six slots: instance, two strings, ints in slots 4 and 5, and a float in slot 6.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateMarryGroomCharacter(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
            float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
            obj.CreateMarryGroomCharacter(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        /// <summary>
        /// Same six-slot layout as CreateMarryGroomCharacter, forwarded to the bride method.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateMarryBrideCharacter(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
            float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
            obj.CreateMarryBrideCharacter(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        /// <summary>
        /// Same layout again; the three marry callbacks differ only in the method they call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateMarryGuestCharacter(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
            float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
            obj.CreateMarryGuestCharacter(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        /// <summary>
        /// After the int in slot 4, slot 5 is read as a string, not a number: string, string, int,
        /// string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateFX(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 5);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            string arg3 = LuaScriptMgr.GetLuaString(L, 5);
            obj.CreateFX(arg0, arg1, arg2, arg3);
            return 0;
        }

        /// <summary>
        /// One string, then two floats from slots 3 and 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int AttachShadow(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
            obj.AttachShadow(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Three strings in slots 2 to 4, the same shape as CreateObject.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CacheChildObject(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            obj.CacheChildObject(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Three strings in slots 2 to 4, like CacheChildObject.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CacheActorBone(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            obj.CacheActorBone(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// A single bool from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ShowOtherCharacter(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
            obj.ShowOtherCharacter(arg0);
            return 0;
        }

        /// <summary>
        /// Most callbacks from here on start with a float in slot 2; this one follows it with two
        /// strings and another float in slot 5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Object_WarpTo(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 5);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            obj.Object_WarpTo(arg0, arg1, arg2, arg3);
            return 0;
        }

        /// <summary>
        /// Float, string, then a bool in slot 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Object_Toggle(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
            obj.Object_Toggle(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Nine slots: a float, two strings, three bools in slots 5 to 7, then floats in slots 8
        /// and 9. The bools are positional, so their order in Lua decides which parameter each one
        /// sets.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Object_LookAt(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 9);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
            bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
            bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
            float arg6 = (float)LuaScriptMgr.GetNumber(L, 8);
            float arg7 = (float)LuaScriptMgr.GetNumber(L, 9);
            obj.Object_LookAt(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            return 0;
        }

        /// <summary>
        /// Seven slots: a float, a string, then four floats in slots 4 to 7.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Object_Shake(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 7);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
            float arg5 = (float)LuaScriptMgr.GetNumber(L, 7);
            obj.Object_Shake(arg0, arg1, arg2, arg3, arg4, arg5);
            return 0;
        }

        /// <summary>
        /// Same layout as Object_WarpTo: float, two strings, float.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Object_Reparent0(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 5);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            obj.Object_Reparent0(arg0, arg1, arg2, arg3);
            return 0;
        }

        /// <summary>
        /// A float from slot 2 and a string from slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Camera_SwitchTo(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.Camera_SwitchTo(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// Float, string, float from slots 2 to 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Camera_DoPath(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
            obj.Camera_DoPath(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Float, two strings, float, bool; Animation_Play, Animation_CrossFade, Animator_Play and
        /// Animator_CrossFade read the same five values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Character_PlayAnim(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
            obj.Character_PlayAnim(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        /// <summary>
        /// Same five-value layout as Character_PlayAnim.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Animation_Play(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
            obj.Animation_Play(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        /// <summary>
        /// Same five-value layout, forwarded to Animation_CrossFade.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Animation_CrossFade(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
            obj.Animation_CrossFade(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        /// <summary>
        /// Only a float and a string after the instance.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Animation_Stop(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.Animation_Stop(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// Float, two strings, float, bool, as in Animation_Play.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Animator_Play(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
            obj.Animator_Play(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        /// <summary>
        /// Same layout as Animator_Play, forwarded to the cross-fade method.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Animator_CrossFade(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
            obj.Animator_CrossFade(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        /// <summary>
        /// A float and a string, mirroring Animation_Stop.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Animator_Stop(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.Animator_Stop(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// A float and a string, the same shape as Animator_Stop.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Animator_Active(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.Animator_Active(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// A float followed by two strings in slots 3 and 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Actor_RouteTo(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            obj.Actor_RouteTo(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// A float and a string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Actor_Stop(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.Actor_Stop(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// A float and two strings, the same as Actor_RouteTo.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Actor_WarpTo(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            obj.Actor_WarpTo(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Same layout as Actor_WarpTo, forwarded to Actor_WarpToNM.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Actor_WarpToNM(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            obj.Actor_WarpToNM(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Float, string, then a bool in slot 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Actor_ShowWeapon(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
            obj.Actor_ShowWeapon(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// A float and two strings.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Actor_PlayAction(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            obj.Actor_PlayAction(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Seven slots: a float, two strings, a float in slot 5, and bools in slots 6 and 7.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Audio_PlayPerMake(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 7);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
            bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
            obj.Audio_PlayPerMake(arg0, arg1, arg2, arg3, arg4, arg5);
            return 0;
        }

        /// <summary>
        /// A float and a string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Audio_StopPerMake(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.Audio_StopPerMake(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// Where Audio_PlayPerMake reads strings, this reads an int in slot 3: float, int, float,
        /// bool, bool.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Audio_PlaySFX(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            // The int cast truncates, so 2.0 and 2.7 both become 2, and a fractional number raises
            // no error here.
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
            bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
            bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
            obj.Audio_PlaySFX(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        /// <summary>
        /// A float in slot 2 and an int in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Audio_StopSFX(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            obj.Audio_StopSFX(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// A float and a string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Audio_PlayBGM(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.Audio_PlayBGM(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// Only the float in slot 2, so the checked count is 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Audio_StopBGM(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            obj.Audio_StopBGM(arg0);
            return 0;
        }

        /// <summary>
        /// Float, int, float from slots 2 to 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Event_Subtitle(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
            obj.Event_Subtitle(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Four floats in slots 2 to 5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Event_FadeScreen(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 5);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            obj.Event_FadeScreen(arg0, arg1, arg2, arg3);
            return 0;
        }

        /// <summary>
        /// Nine slots: float, string, int, float, float, int, int, float, each cast as it is read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Event_PopDlg(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 9);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
            int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
            int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
            float arg7 = (float)LuaScriptMgr.GetNumber(L, 9);
            obj.Event_PopDlg(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            return 0;
        }

        /// <summary>
        /// Three floats in slots 2 to 4.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Time_SetTimeScale(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
            obj.Time_SetTimeScale(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Float, string, int, string, float: the CreateFX middle (string, int, string) with a
        /// float before and after.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ShowOneShotFX(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            string arg3 = LuaScriptMgr.GetLuaString(L, 5);
            float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
            obj.ShowOneShotFX(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        /// <summary>
        /// A float and a string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ShowDialog(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.ShowDialog(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// A float and a string, in the same shape as ShowDialog.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ChangeSkybox(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.CutsceneScript obj = (MELVERIX.CutsceneScript)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.CutsceneScript");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            obj.ChangeSkybox(arg0, arg1);
            return 0;
        }
    }
}
