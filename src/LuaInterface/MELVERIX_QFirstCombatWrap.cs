/*
 * Exposes MELVERIX.QFirstCombat to Lua scripts through named C# callbacks. Each callback reads its
 * arguments from the Lua stack and returns how many results it pushed. Register builds one array
 * of method bindings and one array of getter/setter pairs, and hands both to
 * LuaScriptMgr.RegisterLib, so it has to run before any script uses the name. Field accessors read
 * the instance from stack slot 1, and setters take the new value from slot 3. Instance methods
 * also take their receiver from slot 1, so their argument counts include it. StartCombat,
 * DestroyInstance and the CombatInstance field work on the type itself.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Binds MELVERIX.QFirstCombat for Lua: each callback returns the count of values it pushed back to
    /// Lua.
    /// </summary>
    public class MELVERIX_QFirstCombatWrap
    {
        /// <summary>
        /// Pushed as-is by GetClassType, so scripts receive the Type object rather than an
        /// instance.
        /// </summary>
        private static Type classType = typeof(MELVERIX.QFirstCombat);
        /// <summary>
        /// Registers every binding under the Lua name "MELVERIX.QFirstCombat". A Lua name added to
        /// regs or fields must point at a callback with the LuaCSFunction shape used throughout
        /// this class.
        /// </summary>
        public static void Register(System.IntPtr L)
        {
            // Maps each Lua-visible name to its callback. "New" points at
            // _CreateMELVERIX_QFirstCombat, which only raises an error, so scripts cannot
            // construct instances through this table.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("StartCombat", StartCombat),
                new LuaMethod("DestroyInstance", DestroyInstance),
                new LuaMethod("SetFightController", SetFightController),
                new LuaMethod("EndCombat", EndCombat),
                new LuaMethod("Update", Update),
                new LuaMethod("DoTask", DoTask),
                new LuaMethod("Clean", Clean),
                new LuaMethod("SetType", SetType),
                new LuaMethod("CreateSkillEmitter", CreateSkillEmitter),
                new LuaMethod("CreateSkillTarget", CreateSkillTarget),
                new LuaMethod("CreateDialog", CreateDialog),
                new LuaMethod("SelectSkill", SelectSkill),
                new LuaMethod("SelectMainTarget", SelectMainTarget),
                new LuaMethod("ExecuteGuide", ExecuteGuide),
                new LuaMethod("PlayCutscene", PlayCutscene),
                new LuaMethod("New", _CreateMELVERIX_QFirstCombat),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each LuaField pairs a getter with a setter. playerSkillIdList has a null setter, so
            // Lua can read it but not assign it. CombatInstance is static on the C# side, so its
            // two accessors never look at an instance.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("playerSkillIdList", get_playerSkillIdList, null),
                new LuaField("combatFileName", get_combatFileName, set_combatFileName),
                new LuaField("HasEnterGame", get_HasEnterGame, set_HasEnterGame),
                new LuaField("CombatInstance", get_CombatInstance, set_CombatInstance),
                new LuaField("UpdateProgress", get_UpdateProgress, set_UpdateProgress),
                new LuaField("UpdateCombat", get_UpdateCombat, set_UpdateCombat),
                new LuaField("TotalTime", get_TotalTime, set_TotalTime),
            };

            // The class type and typeof(LuaScriptMgr) are passed alongside the two arrays.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QFirstCombat", typeof(MELVERIX.QFirstCombat), regs, fields, typeof(LuaScriptMgr));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _CreateMELVERIX_QFirstCombat(IntPtr L)
        {
            // Raises a Lua error for every call to New, whatever arguments were passed.
            LuaDLL.luaL_error(L, "MELVERIX.QFirstCombat class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int GetClassType(IntPtr L)
        {
            // One value pushed, so the callback returns 1.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_playerSkillIdList(IntPtr L)
        {
            // Slot 1 holds the object being indexed. GetLuaObject turns it into the C# object it
            // wraps, and a null result is handled by the guard below.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            // A non-null object of some other type makes this cast throw InvalidCastException
            // instead of reaching the Lua error path.
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            // When slot 1 yields no instance, the error text depends on its Lua type. A table gets
            // "unknown member name", and anything else is reported as indexing a nil value. Every
            // instance getter and setter below repeats this guard with its own member name.
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name playerSkillIdList");
                else
                    LuaDLL.luaL_error(L, "attempt to index playerSkillIdList on a nil value");
            }
            // The scalar getters use Push, but the list is handed to PushObject.
            LuaScriptMgr.PushObject(L, obj.playerSkillIdList);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_combatFileName(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name combatFileName");
                else
                    LuaDLL.luaL_error(L, "attempt to index combatFileName on a nil value");
            }
            // Same slot-1 lookup and null guard as get_playerSkillIdList, then the string is
            // pushed as the single result.
            LuaScriptMgr.Push(L, obj.combatFileName);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_HasEnterGame(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name HasEnterGame");
                else
                    LuaDLL.luaL_error(L, "attempt to index HasEnterGame on a nil value");
            }
            // Pushes the bool field as the getter's one return value.
            LuaScriptMgr.Push(L, obj.HasEnterGame);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_CombatInstance(System.IntPtr L)
        {
            // Static read: no stack slot is examined, so obj.CombatInstance and
            // QFirstCombat.CombatInstance give the same result.
            LuaScriptMgr.PushObject(L, MELVERIX.QFirstCombat.CombatInstance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_UpdateProgress(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name UpdateProgress");
                else
                    LuaDLL.luaL_error(L, "attempt to index UpdateProgress on a nil value");
            }
            // Pushes the instance's UpdateProgress flag as the single result.
            LuaScriptMgr.Push(L, obj.UpdateProgress);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_UpdateCombat(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name UpdateCombat");
                else
                    LuaDLL.luaL_error(L, "attempt to index UpdateCombat on a nil value");
            }
            // Pushes the instance's UpdateCombat flag as the single result.
            LuaScriptMgr.Push(L, obj.UpdateCombat);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int get_TotalTime(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name TotalTime");
                else
                    LuaDLL.luaL_error(L, "attempt to index TotalTime on a nil value");
            }
            // The float widens to a Lua number on the way out.
            LuaScriptMgr.Push(L, obj.TotalTime);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_combatFileName(System.IntPtr L)
        {
            // Setters get the instance from slot 1 and the assigned value from slot 3; slot 2 is
            // not read here.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name combatFileName");
                else
                    LuaDLL.luaL_error(L, "attempt to index combatFileName on a nil value");
            }
            // The field is read with GetString, while the method bindings below read strings with
            // GetLuaString.
            obj.combatFileName = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_HasEnterGame(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name HasEnterGame");
                else
                    LuaDLL.luaL_error(L, "attempt to index HasEnterGame on a nil value");
            }
            // GetBoolean converts slot 3 into the C# bool stored on the instance.
            obj.HasEnterGame = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_CombatInstance(System.IntPtr L)
        {
            // No instance guard, because the field is static. Only slot 3 is read, converted with
            // a check against QFirstCombat. Assigning through any instance replaces the shared
            // value that get_CombatInstance returns.
            MELVERIX.QFirstCombat.CombatInstance = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QFirstCombat));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_UpdateProgress(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name UpdateProgress");
                else
                    LuaDLL.luaL_error(L, "attempt to index UpdateProgress on a nil value");
            }
            // Stores slot 3 as a bool. Setters push nothing, so they return 0.
            obj.UpdateProgress = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_UpdateCombat(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name UpdateCombat");
                else
                    LuaDLL.luaL_error(L, "attempt to index UpdateCombat on a nil value");
            }
            // Same conversion as set_UpdateProgress, stored on UpdateCombat.
            obj.UpdateCombat = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int set_TotalTime(System.IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)o;
            if(obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name TotalTime");
                else
                    LuaDLL.luaL_error(L, "attempt to index TotalTime on a nil value");
            }
            // GetNumber yields a double, and the cast to float rounds it. Storing 0.1 here reads
            // back through get_TotalTime as about 0.100000001490116.
            obj.TotalTime = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int StartCombat(System.IntPtr L)
        {
            // Static method with no receiver, so its four values sit in slots 1 to 4. The (int)
            // cast on slot 2 truncates toward zero: 3.9 becomes 3 and -3.9 becomes -3.
            LuaScriptMgr.CheckArgsCount(L, 4);
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
            bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
            string arg3 = LuaScriptMgr.GetLuaString(L, 4);
            MELVERIX.QFirstCombat.StartCombat(arg0, arg1, arg2, arg3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int DestroyInstance(System.IntPtr L)
        {
            // Expects an empty stack; called on the type with no arguments at all.
            LuaScriptMgr.CheckArgsCount(L, 0);
            MELVERIX.QFirstCombat.DestroyInstance();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int SetFightController(System.IntPtr L)
        {
            // Two slots: the receiver from obj:SetFightController(c), plus the controller.
            // GetUnityObject converts slot 2 with a check against QFightController.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            MELVERIX.QFightController arg0 = (MELVERIX.QFightController)LuaScriptMgr.GetUnityObject(L, 2, typeof(MELVERIX.QFightController));
            obj.SetFightController(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int EndCombat(System.IntPtr L)
        {
            // Only the receiver is expected, so obj:EndCombat() with any extra argument fails this
            // count.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            obj.EndCombat();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int Update(System.IntPtr L)
        {
            // obj:Update(0.016) puts the receiver in slot 1 and the time step in slot 2, which is
            // narrowed to float before the call.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            obj.Update(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int DoTask(System.IntPtr L)
        {
            // Receiver plus a string and a number, three slots in all. The number is narrowed to
            // float.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
            obj.DoTask(arg0, arg1);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int Clean(System.IntPtr L)
        {
            // Receiver plus three strings gives four slots. They are passed to Clean in stack
            // order: slot 2 first, slot 4 last.
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            obj.Clean(arg0, arg1, arg2);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int SetType(System.IntPtr L)
        {
            // The number in slot 2 is truncated to int, so 2.5 passes 2.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SetType(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int CreateSkillEmitter(System.IntPtr L)
        {
            // The overload is chosen by the raw stack size. Six slots are the receiver plus five
            // values. Seven slots add a sixth int, which is passed as the last argument. Any other
            // count calls nothing and returns 0 without raising an error.
            int count1 = LuaDLL.lua_gettop(L);

            if (count1 == 6)
            {
                // Repeats the count check already settled by the branch condition.
                LuaScriptMgr.CheckArgsCount(L, 6);
                MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
                int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
                obj.CreateSkillEmitter(arg0, arg1, arg2, arg3, arg4);
                return 0;
            }
            else if (count1 == 7)
            {
                LuaScriptMgr.CheckArgsCount(L, 7);
                // Slots 2 to 6 are read exactly as in the six-slot branch, so the two overloads
                // share their first five parameters.
                MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
                int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
                int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
                obj.CreateSkillEmitter(arg0, arg1, arg2, arg3, arg4, arg5);
                return 0;
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int CreateSkillTarget(System.IntPtr L)
        {
            // Receiver plus five values: an int, three bools and a final int. Every number is
            // truncated toward zero by the int casts.
            LuaScriptMgr.CheckArgsCount(L, 6);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
            bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
            bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
            int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
            obj.CreateSkillTarget(arg0, arg1, arg2, arg3, arg4);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int CreateDialog(System.IntPtr L)
        {
            // Receiver plus four values: an int, a string and two numbers, each narrowed to float.
            LuaScriptMgr.CheckArgsCount(L, 5);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            string arg1 = LuaScriptMgr.GetLuaString(L, 3);
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            obj.CreateDialog(arg0, arg1, arg2, arg3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int SelectSkill(System.IntPtr L)
        {
            // Receiver plus one number, truncated to int before SelectSkill is called.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SelectSkill(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int SelectMainTarget(System.IntPtr L)
        {
            // Same shape as SelectSkill: two slots, with the second truncated to int.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.SelectMainTarget(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int ExecuteGuide(System.IntPtr L)
        {
            // Two slots; the int argument comes from slot 2, so obj:ExecuteGuide(1.9) passes 1.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            obj.ExecuteGuide(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int PlayCutscene(System.IntPtr L)
        {
            // Receiver plus one string read with GetLuaString, so two slots in all.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QFirstCombat obj = (MELVERIX.QFirstCombat)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QFirstCombat");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            obj.PlayCutscene(arg0);
            return 0;
        }
    }
}
