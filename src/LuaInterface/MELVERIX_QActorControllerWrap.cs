/*
 * Binds MELVERIX.QActorController to Lua. Register hands one table of method callbacks and one
 * table of field accessors to LuaScriptMgr.RegisterLib under the name "MELVERIX.QActorController",
 * with MELVERIX.QBaseController given as the parent type. Every callback is a static function that
 * takes the Lua state L, reads its inputs from stack slots counted from 1, and returns how many
 * results it pushed back. Field getters and setters take the instance from slot 1, and setters
 * take the new value from slot 3. Instance methods read slot 1 as self through GetUnityObjectSelf,
 * while the static Create reads its arguments from slot 1 onward; where C# has several overloads,
 * one is picked by stack count and CheckTypes, longest signature first.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QActorController to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QActorControllerWrap
    {
        /// <summary>
        /// Cached System.Type of the wrapped class. Register passes it to RegisterLib and
        /// GetClassType pushes it to Lua, so both hand out the same Type object.
        /// </summary>
        static Type classType = typeof(MELVERIX.QActorController);

        /// <summary>
        /// Must run against a live Lua state before any script uses MELVERIX.QActorController. The
        /// name strings in both tables are the keys Lua code looks up, so renaming an entry breaks
        /// scripts that use the old name even though the C# callback behind it is unchanged.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Method table: each entry pairs a Lua-visible name with a static callback below.
            // "New" points at a callback that only raises an error, so scripts get instances from
            // Create.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("Create", Create),
                new LuaMethod("InitActor", InitActor),
                new LuaMethod("SetHeadInfoActive", SetHeadInfoActive),
                new LuaMethod("SetWeaponActive", SetWeaponActive),
                new LuaMethod("SetShadowActive", SetShadowActive),
                new LuaMethod("ShowShadow", ShowShadow),
                new LuaMethod("HideShadow", HideShadow),
                new LuaMethod("HideBase", HideBase),
                new LuaMethod("EnterState", EnterState),
                new LuaMethod("PlayAction", PlayAction),
                new LuaMethod("StopAction", StopAction),
                new LuaMethod("MoveTo", MoveTo),
                new LuaMethod("MoveToWithAdjust", MoveToWithAdjust),
                new LuaMethod("StopMove", StopMove),
                new LuaMethod("MoveTowards", MoveTowards),
                new LuaMethod("SetPosition", SetPosition),
                new LuaMethod("WarpToPosition", WarpToPosition),
                new LuaMethod("SpawnToPosition", SpawnToPosition),
                new LuaMethod("New", _CreateMELVERIX_QActorController),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Field table: a getter and a setter for each exposed member. Eight entries pass null
            // as the setter, so this wrapper registers no write callback for Config, HeadInfo,
            // transBase, ConfigId, IsPlayerConfig, IsPlayer, IsOtherPlayer or IsBaseActive.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("ID", get_ID, set_ID),
                new LuaField("Config", get_Config, null),
                new LuaField("AnimConfig", get_AnimConfig, set_AnimConfig),
                new LuaField("clothesConfig", get_clothesConfig, set_clothesConfig),
                new LuaField("weaponConfig", get_weaponConfig, set_weaponConfig),
                new LuaField("ActorType", get_ActorType, set_ActorType),
                new LuaField("actorBase", get_actorBase, set_actorBase),
                new LuaField("HeadInfo", get_HeadInfo, null),
                new LuaField("Name", get_Name, set_Name),
                new LuaField("Speed", get_Speed, set_Speed),
                new LuaField("transBase", get_transBase, null),
                new LuaField("ConfigId", get_ConfigId, null),
                new LuaField("IsPlayerConfig", get_IsPlayerConfig, null),
                new LuaField("IsPlayer", get_IsPlayer, null),
                new LuaField("IsOtherPlayer", get_IsOtherPlayer, null),
                new LuaField("Level", get_Level, set_Level),
                new LuaField("VipLevel", get_VipLevel, set_VipLevel),
                new LuaField("GuildId", get_GuildId, set_GuildId),
                new LuaField("LeftHpRate", get_LeftHpRate, set_LeftHpRate),
                new LuaField("GuildName", get_GuildName, set_GuildName),
                new LuaField("GuildPosition", get_GuildPosition, set_GuildPosition),
                new LuaField("GuildStatus", get_GuildStatus, set_GuildStatus),
                new LuaField("RespawnId", get_RespawnId, set_RespawnId),
                new LuaField("LeaderId", get_LeaderId, set_LeaderId),
                new LuaField("MemberCount", get_MemberCount, set_MemberCount),
                new LuaField("playerState", get_playerState, set_playerState),
                new LuaField("IsBaseActive", get_IsBaseActive, null),
            };

            // Registers both tables with the class name and its Type, and gives
            // MELVERIX.QBaseController, the C# base of the wrapped class, as the parent type.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QActorController", classType, regs, fields, typeof(MELVERIX.QBaseController));
        }

        /// <summary>
        /// Bound to "New". It pushes nothing and raises a Lua error through luaL_error, so any
        /// script that calls QActorController.New fails at that call; instances have to come from
        /// the static Create.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QActorController(IntPtr L)
        {
            // The message names the class so a script author can see which New call failed.
            LuaDLL.luaL_error(L, "MELVERIX.QActorController class does not have a constructor function");
            return 0;
        }

        /// <summary>
        /// Pushes the cached classType as a single result, so Lua code can pass or compare the
        /// System.Type of this class. MonoPInvokeCallbackAttribute, which every callback here
        /// carries, marks a static method that native Lua calls through a LuaCSFunction delegate;
        /// ahead-of-time compiled Unity builds need it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // One value is pushed, which matches the return count of 1 below.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        /// <summary>
        /// Field getter called with the instance in slot 1. It casts the object to
        /// QActorController, pushes ID and returns 1 so Lua gets exactly that value. Every accessor
        /// below repeats the same null screen, with its own member name in both error messages.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ID(IntPtr L)
        {
            // GetLuaObject turns slot 1 into its C# object; a null result is the only failure this
            // getter screens for.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                // Only the Lua type of slot 1 picks the wording. A table there gives "unknown
                // member name", and anything else, such as nil, gives "attempt to index ... on a
                // nil value". Either way luaL_error raises a Lua error.
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ID");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
            }

            // Only null was screened out above, so a different C# object in slot 1 makes this cast
            // throw InvalidCastException.
            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.ID);
            return 1;
        }

        /// <summary>
        /// Field setter. For an assignment the value arrives in slot 3, with slot 2 holding the
        /// key, which is why every setter here reads index 3. Returns 0 because an assignment
        /// yields no value to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ID(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ID");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // The Lua number comes back as a double and the int cast truncates toward zero, so
            // 12.8 stores 12 and -3.5 stores -3. In C#'s default unchecked context a number
            // outside int range does not throw; the stored value is then unspecified.
            obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Only a getter is registered for Config. The object is pushed as it is, so whatever
        /// LuaScriptMgr.Push does with a null Config decides what the script sees.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Config(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Config");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Config on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.Config);
            return 1;
        }

        /// <summary>
        /// Pushes the instance's AnimConfig; the setter below replaces it with a
        /// MELVERIX.AnimationCfg.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_AnimConfig(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name AnimConfig");
                else
                    return LuaDLL.luaL_error(L, "attempt to index AnimConfig on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.AnimConfig);
            return 1;
        }

        /// <summary>
        /// Same null screen as the other accessors, after which slot 3 is stored as the new
        /// AnimConfig.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_AnimConfig(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name AnimConfig");
                else
                    return LuaDLL.luaL_error(L, "attempt to index AnimConfig on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // Slot 3 goes through GetNetObject with the expected type MELVERIX.AnimationCfg and is
            // cast to it. No other check runs before the property is assigned.
            obj.AnimConfig = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
            return 0;
        }

        /// <summary>
        /// Pushes clothesConfig. Its setter stores a MELVERIX.EquipmentCfg, the same type the
        /// weaponConfig setter takes.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_clothesConfig(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name clothesConfig");
                else
                    return LuaDLL.luaL_error(L, "attempt to index clothesConfig on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.clothesConfig);
            return 1;
        }

        /// <summary>
        /// Replaces clothesConfig with the value in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_clothesConfig(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name clothesConfig");
                else
                    return LuaDLL.luaL_error(L, "attempt to index clothesConfig on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // GetNetObject is asked for a MELVERIX.EquipmentCfg and the result is cast before it
            // is assigned.
            obj.clothesConfig = (MELVERIX.EquipmentCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.EquipmentCfg));
            return 0;
        }

        /// <summary>
        /// Same steps as the clothesConfig getter, reading weaponConfig instead.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_weaponConfig(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name weaponConfig");
                else
                    return LuaDLL.luaL_error(L, "attempt to index weaponConfig on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.weaponConfig);
            return 1;
        }

        /// <summary>
        /// Stores the slot-3 value, read through GetNetObject as MELVERIX.EquipmentCfg, in
        /// weaponConfig.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_weaponConfig(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name weaponConfig");
                else
                    return LuaDLL.luaL_error(L, "attempt to index weaponConfig on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            obj.weaponConfig = (MELVERIX.EquipmentCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.EquipmentCfg));
            return 0;
        }

        /// <summary>
        /// Pushes ActorType, whose setter takes a MELVERIX.QActorType, the same type Create expects
        /// as its second argument.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ActorType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ActorType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ActorType on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.ActorType);
            return 1;
        }

        /// <summary>
        /// Replaces ActorType with the value in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_ActorType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ActorType");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ActorType on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // Read through GetNetObject with MELVERIX.QActorType as the expected type and then
            // cast, the same way Create reads its second argument.
            obj.ActorType = (MELVERIX.QActorType)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QActorType));
            return 0;
        }

        /// <summary>
        /// Pushes actorBase, the MELVERIX.ActorBase that the six-argument Create also accepts.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_actorBase(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name actorBase");
                else
                    return LuaDLL.luaL_error(L, "attempt to index actorBase on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.actorBase);
            return 1;
        }

        /// <summary>
        /// Replaces actorBase with the value in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_actorBase(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name actorBase");
                else
                    return LuaDLL.luaL_error(L, "attempt to index actorBase on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // Read through GetNetObject, not GetUnityObject, even though InitActor uses
            // GetUnityObject for its Transform arguments.
            obj.actorBase = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.ActorBase));
            return 0;
        }

        /// <summary>
        /// Only a getter is registered, so from Lua HeadInfo can be read but this wrapper gives no
        /// way to assign it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_HeadInfo(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name HeadInfo");
                else
                    return LuaDLL.luaL_error(L, "attempt to index HeadInfo on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.HeadInfo);
            return 1;
        }

        /// <summary>
        /// Pushes the C# string held in Name.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Name(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Name");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.Name);
            return 1;
        }

        /// <summary>
        /// Replaces Name with the string in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Name(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Name");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // GetLuaString reads slot 3, and the result is stored with no check of its length or
            // content.
            obj.Name = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes Speed, which Lua receives as a number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Speed(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Speed");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Speed on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.Speed);
            return 1;
        }

        /// <summary>
        /// Unlike the integer setters, Speed keeps fractions.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Speed(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Speed");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Speed on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // The double from GetNumber is narrowed to float, so 3.25 is stored exactly, while 0.1
            // becomes the nearest float, about 0.100000001.
            obj.Speed = (float)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Only a getter is registered for transBase; the value is pushed as it is.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_transBase(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name transBase");
                else
                    return LuaDLL.luaL_error(L, "attempt to index transBase on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.transBase);
            return 1;
        }

        /// <summary>
        /// Read-only accessor for ConfigId. Scripts cannot assign it through this wrapper because
        /// no setter is listed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_ConfigId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name ConfigId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index ConfigId on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.ConfigId);
            return 1;
        }

        /// <summary>
        /// Read-only: pushes IsPlayerConfig and registers no setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsPlayerConfig(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsPlayerConfig");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsPlayerConfig on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.IsPlayerConfig);
            return 1;
        }

        /// <summary>
        /// Read-only: pushes IsPlayer and registers no setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsPlayer(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsPlayer");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsPlayer on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.IsPlayer);
            return 1;
        }

        /// <summary>
        /// Read-only: pushes IsOtherPlayer and registers no setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsOtherPlayer(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsOtherPlayer");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsOtherPlayer on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.IsOtherPlayer);
            return 1;
        }

        /// <summary>
        /// Pushes Level. Its setter stores only whole numbers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Level");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.Level);
            return 1;
        }

        /// <summary>
        /// Replaces Level with the number in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Level(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name Level");
                else
                    return LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // Truncated to int, so a Lua value of 30.99 stores 30.
            obj.Level = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes VipLevel.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_VipLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name VipLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.VipLevel);
            return 1;
        }

        /// <summary>
        /// Replaces VipLevel with the number in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_VipLevel(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name VipLevel");
                else
                    return LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // The int cast drops any fraction: 2.5 stores 2.
            obj.VipLevel = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes GuildId.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GuildId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildId on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.GuildId);
            return 1;
        }

        /// <summary>
        /// Replaces GuildId with the number in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GuildId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildId on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // Truncated toward zero like the other integer setters. An id beyond int range would
            // not survive the cast intact.
            obj.GuildId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes LeftHpRate.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_LeftHpRate(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name LeftHpRate");
                else
                    return LuaDLL.luaL_error(L, "attempt to index LeftHpRate on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.LeftHpRate);
            return 1;
        }

        /// <summary>
        /// Replaces LeftHpRate with the number in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_LeftHpRate(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name LeftHpRate");
                else
                    return LuaDLL.luaL_error(L, "attempt to index LeftHpRate on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // The int cast truncates toward zero, so 99.9 stores 99 and 0.75 stores 0.
            obj.LeftHpRate = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes the GuildName string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GuildName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildName on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.GuildName);
            return 1;
        }

        /// <summary>
        /// Replaces GuildName with the string in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GuildName(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildName");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildName on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // GetLuaString reads slot 3, and the result is assigned without further checks.
            obj.GuildName = LuaScriptMgr.GetLuaString(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes GuildPosition.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GuildPosition(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildPosition");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildPosition on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.GuildPosition);
            return 1;
        }

        /// <summary>
        /// Replaces GuildPosition with the number in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GuildPosition(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildPosition");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildPosition on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // Truncated to int before it is stored: 3.7 stores 3.
            obj.GuildPosition = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes GuildStatus.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GuildStatus(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildStatus");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildStatus on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.GuildStatus);
            return 1;
        }

        /// <summary>
        /// Replaces GuildStatus with the number in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GuildStatus(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name GuildStatus");
                else
                    return LuaDLL.luaL_error(L, "attempt to index GuildStatus on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // Truncated to int, like every numeric setter here except Speed.
            obj.GuildStatus = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes RespawnId.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_RespawnId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RespawnId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RespawnId on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.RespawnId);
            return 1;
        }

        /// <summary>
        /// Replaces RespawnId with the number in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_RespawnId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name RespawnId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index RespawnId on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // The int cast drops any fraction: 1001.2 stores 1001.
            obj.RespawnId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes LeaderId.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_LeaderId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name LeaderId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index LeaderId on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.LeaderId);
            return 1;
        }

        /// <summary>
        /// Replaces LeaderId with the number in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_LeaderId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name LeaderId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index LeaderId on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // Truncated to int before assignment.
            obj.LeaderId = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes MemberCount.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_MemberCount(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MemberCount");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MemberCount on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.MemberCount);
            return 1;
        }

        /// <summary>
        /// Replaces MemberCount with the number in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_MemberCount(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name MemberCount");
                else
                    return LuaDLL.luaL_error(L, "attempt to index MemberCount on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // Truncated toward zero: 4.9 stores 4 and -0.5 stores 0. No range check stops a
            // negative count here.
            obj.MemberCount = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// Pushes playerState.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_playerState(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name playerState");
                else
                    return LuaDLL.luaL_error(L, "attempt to index playerState on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.playerState);
            return 1;
        }

        /// <summary>
        /// Replaces playerState with the number in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_playerState(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name playerState");
                else
                    return LuaDLL.luaL_error(L, "attempt to index playerState on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            // Stored as an int after truncation, so it takes the same number form as the other
            // integer members.
            obj.playerState = (int)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        /// <summary>
        /// The last read-only accessor: pushes IsBaseActive and registers no setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsBaseActive(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsBaseActive");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsBaseActive on a nil value");
            }

            MELVERIX.QActorController obj = (MELVERIX.QActorController)o;
            LuaScriptMgr.Push(L, obj.IsBaseActive);
            return 1;
        }

        /// <summary>
        /// Static factory with two overloads chosen by how many values are on the stack. There is
        /// no self slot, so argument one sits at index 1. On success the new controller is pushed
        /// and 1 is returned; otherwise the "invalid arguments" error is raised.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int Create(IntPtr L)
        {
            // lua_gettop gives the number of arguments Lua passed, which is the value the overload
            // branches compare against.
            int count = LuaDLL.lua_gettop(L);

            // Six values take this branch only if CheckTypes, starting at index 1, accepts each
            // slot's type in order; the sixth must be a MELVERIX.ActorBase.
            if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(MELVERIX.QActorType), typeof(MELVERIX.CfgBase), typeof(MELVERIX.AnimationCfg), typeof(string), typeof(MELVERIX.ActorBase)))
            {
                // The id is read as a number and truncated, so 7.9 becomes 7.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
                // Each config-like argument is read through GetNetObject with its expected type
                // and then cast.
                MELVERIX.QActorType arg1 = (MELVERIX.QActorType)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.QActorType));
                MELVERIX.CfgBase arg2 = (MELVERIX.CfgBase)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.CfgBase));
                MELVERIX.AnimationCfg arg3 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 4, typeof(MELVERIX.AnimationCfg));
                // Slot 5 is read as a string for the fifth Create parameter.
                string arg4 = LuaScriptMgr.GetLuaString(L, 5);
                MELVERIX.ActorBase arg5 = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObject(L, 6, typeof(MELVERIX.ActorBase));
                // Calls the six-parameter Create with the values in stack order, from slot 1 to
                // slot 6.
                MELVERIX.QActorController o = MELVERIX.QActorController.Create(arg0, arg1, arg2, arg3, arg4, arg5);
                // The new controller is pushed so Lua gets it as the single return value.
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(MELVERIX.QActorType), typeof(MELVERIX.CfgBase), typeof(MELVERIX.AnimationCfg), typeof(string)))
            {
                // Same reads as the six-value branch, minus the ActorBase.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
                MELVERIX.QActorType arg1 = (MELVERIX.QActorType)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.QActorType));
                MELVERIX.CfgBase arg2 = (MELVERIX.CfgBase)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.CfgBase));
                MELVERIX.AnimationCfg arg3 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 4, typeof(MELVERIX.AnimationCfg));
                string arg4 = LuaScriptMgr.GetLuaString(L, 5);
                // Calls the five-parameter Create; only the parameter list differs from the branch
                // above.
                MELVERIX.QActorController o = MELVERIX.QActorController.Create(arg0, arg1, arg2, arg3, arg4);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Reached for any other count, for example Create called with four values, or when
                // a slot fails CheckTypes.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorController.Create");
            }

            return 0;
        }

        /// <summary>
        /// Needs exactly five values: self, two Transforms, a QActorHeadInfo.ActorState and a bool.
        /// It pushes nothing and returns 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int InitActor(IntPtr L)
        {
            // The count passed to CheckArgsCount includes self in slot 1.
            LuaScriptMgr.CheckArgsCount(L, 5);
            // GetUnityObjectSelf reads slot 1 as self and is given the class name string.
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            // Both Transforms are read with GetUnityObject because they are Unity objects; slot 2
            // becomes the first InitActor argument and slot 3 the second.
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
            UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
            // ActorState is a .NET type, not a Unity object, so it goes through GetNetObject.
            MELVERIX.QActorHeadInfo.ActorState arg2 = (MELVERIX.QActorHeadInfo.ActorState)LuaScriptMgr.GetNetObject(L, 4, typeof(MELVERIX.QActorHeadInfo.ActorState));
            // GetBoolean reads slot 5 for the last parameter.
            bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
            obj.InitActor(arg0, arg1, arg2, arg3);
            return 0;
        }

        /// <summary>
        /// Takes self and one bool; the bool is passed straight to SetHeadInfoActive.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetHeadInfoActive(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
            obj.SetHeadInfoActive(arg0);
            return 0;
        }

        /// <summary>
        /// Takes self and one bool, passed straight to SetWeaponActive; the shape matches
        /// SetHeadInfoActive.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetWeaponActive(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
            obj.SetWeaponActive(arg0);
            return 0;
        }

        /// <summary>
        /// Takes self and one bool for SetShadowActive, the form of ShowShadow and HideShadow that
        /// takes a flag.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetShadowActive(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
            obj.SetShadowActive(arg0);
            return 0;
        }

        /// <summary>
        /// Expects self alone, so the count is 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ShowShadow(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            obj.ShowShadow();
            return 0;
        }

        /// <summary>
        /// Expects self alone; it mirrors ShowShadow.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int HideShadow(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            obj.HideShadow();
            return 0;
        }

        /// <summary>
        /// Two overloads. With an int after self the int form of HideBase runs, and with self alone
        /// the parameterless one runs. Unlike the single-signature methods, self is also checked by
        /// CheckTypes.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int HideBase(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Two values where slot 1 is a QActorController and slot 2 an int.
            if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(int)))
            {
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                // The number in slot 2 is truncated to int, so 2.6 passes 2.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                obj.HideBase(arg0);
                return 0;
            }
            else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController)))
            {
                // Self alone calls the parameterless HideBase.
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                obj.HideBase();
                return 0;
            }
            else
            {
                // Any other shape, such as three values or a string in slot 2, ends here.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorController.HideBase");
            }

            return 0;
        }

        /// <summary>
        /// Four overloads keyed on count, from 5 down to 2. Each longer form adds one trailing
        /// argument in the order bool, string, bool. For example, (self, state) calls
        /// EnterState(state), and (self, state, true, "x") calls the three-argument form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int EnterState(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // All five slots must pass CheckTypes before anything is read.
            if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(MELVERIX.FSMState), typeof(bool), typeof(string), typeof(bool)))
            {
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                // The state is read through GetNetObject as MELVERIX.FSMState.
                MELVERIX.FSMState arg0 = (MELVERIX.FSMState)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.FSMState));
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                string arg2 = LuaScriptMgr.GetLuaString(L, 4);
                bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
                // Calls the four-parameter EnterState in stack order.
                obj.EnterState(arg0, arg1, arg2, arg3);
                return 0;
            }
            else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(MELVERIX.FSMState), typeof(bool), typeof(string)))
            {
                // Same reads as the branch above without the final bool.
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                MELVERIX.FSMState arg0 = (MELVERIX.FSMState)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.FSMState));
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                string arg2 = LuaScriptMgr.GetLuaString(L, 4);
                obj.EnterState(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(MELVERIX.FSMState), typeof(bool)))
            {
                // The form with state and one bool.
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                MELVERIX.FSMState arg0 = (MELVERIX.FSMState)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.FSMState));
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                obj.EnterState(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(MELVERIX.FSMState)))
            {
                // The shortest form, with only the state after self.
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                MELVERIX.FSMState arg0 = (MELVERIX.FSMState)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.FSMState));
                obj.EnterState(arg0);
                return 0;
            }
            else
            {
                // Raised for counts outside 2 to 5 or for any slot whose type does not match.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorController.EnterState");
            }

            return 0;
        }

        /// <summary>
        /// Two overloads, both returning a float that is pushed to Lua, so these branches return 1
        /// where the void methods return 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int PlayAction(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Three values: self, an action name and a bool.
            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(string), typeof(bool)))
            {
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                string arg0 = LuaScriptMgr.GetLuaString(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                // The float result from PlayAction becomes the Lua return value.
                float o = obj.PlayAction(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(string)))
            {
                // Two values: self and the action name only.
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                string arg0 = LuaScriptMgr.GetLuaString(L, 2);
                float o = obj.PlayAction(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Reached for any other count or for a slot whose type does not match.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorController.PlayAction");
            }

            return 0;
        }

        /// <summary>
        /// Expects self alone and pushes nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int StopAction(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            obj.StopAction();
            return 0;
        }

        /// <summary>
        /// Three overloads keyed on count: 4 adds a bool and a string after the Vector3, 3 adds
        /// only the bool, and 2 passes just the Vector3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int MoveTo(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // CheckTypes must accept slot 2 as a UnityEngine.Vector3 before GetVector3 reads it.
            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(UnityEngine.Vector3), typeof(bool), typeof(string)))
            {
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                // GetVector3 turns the Lua value in slot 2 into a Vector3.
                UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                string arg2 = LuaScriptMgr.GetLuaString(L, 4);
                // Calls the three-parameter MoveTo with the position, the bool and the string.
                obj.MoveTo(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(UnityEngine.Vector3), typeof(bool)))
            {
                // The form without the trailing string.
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                obj.MoveTo(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(UnityEngine.Vector3)))
            {
                // The form with only the target position.
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
                obj.MoveTo(arg0);
                return 0;
            }
            else
            {
                // Reached for counts other than 2 to 4 or for a mismatched slot type.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorController.MoveTo");
            }

            return 0;
        }

        /// <summary>
        /// Uses the same three-way dispatch as MoveTo and the same argument types, but calls
        /// MoveToWithAdjust.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int MoveToWithAdjust(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Four values: self, a Vector3, a bool and a string.
            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(UnityEngine.Vector3), typeof(bool), typeof(string)))
            {
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                string arg2 = LuaScriptMgr.GetLuaString(L, 4);
                obj.MoveToWithAdjust(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(UnityEngine.Vector3), typeof(bool)))
            {
                // Three values: self, a Vector3 and a bool.
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                obj.MoveToWithAdjust(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorController), typeof(UnityEngine.Vector3)))
            {
                // Two values: self and a Vector3.
                MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
                UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
                obj.MoveToWithAdjust(arg0);
                return 0;
            }
            else
            {
                // Reached for any other count or type combination.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorController.MoveToWithAdjust");
            }

            return 0;
        }

        /// <summary>
        /// Expects self alone and pushes nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int StopMove(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            obj.StopMove();
            return 0;
        }

        /// <summary>
        /// Has a single signature, so CheckArgsCount fixes the count at 2 instead of branching:
        /// self and a Vector3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int MoveTowards(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            // The Vector3 in slot 2 is passed straight to MoveTowards.
            UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
            obj.MoveTowards(arg0);
            return 0;
        }

        /// <summary>
        /// Takes self and a Vector3; the position is read with GetVector3 and passed on unchanged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SetPosition(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
            obj.SetPosition(arg0);
            return 0;
        }

        /// <summary>
        /// Takes self and a Transform, which is read with GetUnityObject and cast before
        /// WarpToPosition receives it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int WarpToPosition(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
            obj.WarpToPosition(arg0);
            return 0;
        }

        /// <summary>
        /// Same reads as WarpToPosition, but the Transform goes to SpawnToPosition.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int SpawnToPosition(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorController obj = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QActorController");
            UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
            obj.SpawnToPosition(arg0);
            return 0;
        }
    }
}
