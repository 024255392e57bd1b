/*
 * Binds MELVERIX.NpcCfg to Lua as the library MELVERIX.NpcCfg, with MELVERIX.CfgBase as the base
 * type. Register lists two static functions (New and GetClassType) and thirteen field accessors,
 * and RegisterLib connects each Lua name to its callback. Every accessor has the same shape: it
 * resolves the object in stack slot 1, raises a Lua error when that fails, and then either pushes
 * the field or assigns it from slot 3. Setters convert Lua numbers to narrower C# types: Type and
 * Model become short, the four Dialog fields become int, and TriggerProbability and Scale become
 * float. SpeechDialogue and the four Condition fields are read as strings.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.NpcCfg to Lua with its public members (the class marks none [ExportToLua]).
    /// </summary>
    public class MELVERIX_NpcCfgWrap
    {
        /// <summary>
        /// The reflected NpcCfg type shared by Register and GetClassType. It is static, so it stays
        /// the same across Lua states.
        /// </summary>
        static Type classType = typeof(MELVERIX.NpcCfg);

        /// <summary>
        /// Builds the method and field tables for this class and registers them on L. Each string
        /// in the tables is the key scripts use. Leaving an entry out hides that member from Lua
        /// even though its callbacks still exist.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("New", _CreateMELVERIX_NpcCfg),
                new LuaMethod("GetClassType", GetClassType),
            };

            // The order here is the registration order only. Each entry pairs one Lua name with
            // its getter and setter, and every field is both readable and writable.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Type", get_Type, set_Type),
                new LuaField("Model", get_Model, set_Model),
                new LuaField("Dialog1", get_Dialog1, set_Dialog1),
                new LuaField("Dialog2", get_Dialog2, set_Dialog2),
                new LuaField("Dialog3", get_Dialog3, set_Dialog3),
                new LuaField("Dialog4", get_Dialog4, set_Dialog4),
                new LuaField("TriggerProbability", get_TriggerProbability, set_TriggerProbability),
                new LuaField("Scale", get_Scale, set_Scale),
                new LuaField("SpeechDialogue", get_SpeechDialogue, set_SpeechDialogue),
                new LuaField("Condition1", get_Condition1, set_Condition1),
                new LuaField("Condition2", get_Condition2, set_Condition2),
                new LuaField("Condition3", get_Condition3, set_Condition3),
                new LuaField("Condition4", get_Condition4, set_Condition4),
            };

            // Registers under the dotted name with CfgBase as the parent type, the same base used
            // by the other configuration wrappers in this document.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.NpcCfg", classType, regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// Lua-callable constructor, marked so native code can call it on ahead-of-time compiled
        /// platforms. It accepts only zero arguments and returns 1 after pushing the new object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_NpcCfg(IntPtr L)
        {
            // lua_gettop gives the number of arguments passed. For example, New() gives 0 and
            // New(1, 2) gives 2.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.NpcCfg obj = new MELVERIX.NpcCfg();
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Every nonzero argument count raises a Lua error that names NpcCfg.New. No
                // partial object is created in that case.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.NpcCfg.New");
            }

            return 0;
        }

        /// <summary>
        /// Returns the reflected NpcCfg Type to Lua as one value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Getter for Type. It reads the object from slot 1 and pushes its Type field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Type(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // The error message depends on what slot 1 actually holds. A table yields "unknown
                // member name", while nil or any other non-object value yields "attempt to index
                // ... on a nil value".
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Type");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
            }

            // A direct cast, so a C# object of another class in slot 1 raises an
            // InvalidCastException rather than a Lua error.
            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Type);
            return 1;
        }

        /// <summary>
        /// Setter for Type. The stack holds the object, the key and the value in slots 1 to 3, and
        /// 0 is returned because nothing is pushed back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Type(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Type");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            // The Lua number is cast to short, and any fractional part is dropped toward zero. For
            // example, 3.9 stores 3 and -2.7 stores -2.
            obj.Type = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Model. It follows the same object check as get_Type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Model(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Model");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Model on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Model);
            return 1;
        }

        /// <summary>
        /// Setter for Model. It stores a short, like set_Type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Model(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Model");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Model on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            // Narrows the number to short, dropping the fraction: assigning 12.5 from Lua stores
            // 12.
            obj.Model = (short)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Dialog1. It pushes the int field after the slot 1 check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Dialog1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Dialog1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Dialog1 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Dialog1);
            return 1;
        }

        /// <summary>
        /// Setter for Dialog1. The value in slot 3 is narrowed to int.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Dialog1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Dialog1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Dialog1 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            // The fractional part is dropped toward zero, so 1001.8 stores 1001.
            obj.Dialog1 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Dialog2, the same as Dialog1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Dialog2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Dialog2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Dialog2 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Dialog2);
            return 1;
        }

        /// <summary>
        /// Setter for Dialog2. It narrows slot 3 to int.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Dialog2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Dialog2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Dialog2 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            obj.Dialog2 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Dialog3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Dialog3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Dialog3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Dialog3 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Dialog3);
            return 1;
        }

        /// <summary>
        /// Setter for Dialog3. It uses the same int conversion as the other Dialog setters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Dialog3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Dialog3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Dialog3 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            obj.Dialog3 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Dialog4, the last of the Dialog fields.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Dialog4(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Dialog4");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Dialog4 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Dialog4);
            return 1;
        }

        /// <summary>
        /// Setter for Dialog4. It narrows slot 3 to int and returns 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Dialog4(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Dialog4");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Dialog4 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            obj.Dialog4 = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for TriggerProbability. It pushes the float field back to Lua as a number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_TriggerProbability(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TriggerProbability");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TriggerProbability on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.TriggerProbability);
            return 1;
        }

        /// <summary>
        /// Setter for TriggerProbability. It stores the number from slot 3 as a float.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_TriggerProbability(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name TriggerProbability");
                else
                    return LuaDLL.luaL_error(L, "attempt to index TriggerProbability on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            // The double-to-float cast rounds to the nearest float, so a Lua value such as 0.1
            // reads back as about 0.100000001. No range is enforced here: values below 0 or above
            // 1 are stored as given.
            obj.TriggerProbability = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Scale. It pushes the float field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Scale(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Scale");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Scale on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Scale);
            return 1;
        }

        /// <summary>
        /// Setter for Scale. It stores slot 3 as a float, with the same rounding as
        /// TriggerProbability and no range check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Scale(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Scale");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Scale on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            obj.Scale = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for SpeechDialogue. It pushes the string field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_SpeechDialogue(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SpeechDialogue");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SpeechDialogue on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.SpeechDialogue);
            return 1;
        }

        /// <summary>
        /// Setter for SpeechDialogue. It is the first string setter in this class.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_SpeechDialogue(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SpeechDialogue");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SpeechDialogue on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            // Reads slot 3 with GetLuaString instead of a number conversion, so the text is stored
            // without narrowing.
            obj.SpeechDialogue = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Condition1, the first of four string fields that share one accessor pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Condition1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Condition1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Condition1 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Condition1);
            return 1;
        }

        /// <summary>
        /// Setter for Condition1. It stores the string in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Condition1(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Condition1");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Condition1 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            obj.Condition1 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Condition2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Condition2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Condition2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Condition2 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Condition2);
            return 1;
        }

        /// <summary>
        /// Setter for Condition2. It reads slot 3 as a string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Condition2(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Condition2");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Condition2 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            obj.Condition2 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Condition3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Condition3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Condition3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Condition3 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Condition3);
            return 1;
        }

        /// <summary>
        /// Setter for Condition3. It reads slot 3 as a string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Condition3(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Condition3");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Condition3 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            obj.Condition3 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Getter for Condition4, the last field in the fields table.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Condition4(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Condition4");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Condition4 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            LuaScriptMgr.Push(L, obj.Condition4);
            return 1;
        }

        /// <summary>
        /// Setter for Condition4. It reads slot 3 as a string, and like every setter here it
        /// returns 0 so Lua gets no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Condition4(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Condition4");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Condition4 on a nil value");
            }

            MELVERIX.NpcCfg obj = (MELVERIX.NpcCfg)o;
            obj.Condition4 = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }
    }
}
