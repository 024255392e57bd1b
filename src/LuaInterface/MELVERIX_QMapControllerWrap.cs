/*
 * Binds MELVERIX.QMapController to a Lua state. Register builds a table of callable methods and a
 * table of field accessors, then passes both to LuaScriptMgr.RegisterLib along with the reflected
 * type and QBaseController as the base type. Each callback takes the controller from Lua stack
 * slot 1 and converts the remaining slots to C# values. It then calls the matching controller
 * member, pushes any result back, and returns how many values it left for Lua. Getters read only
 * slot 1 and setters take the new value from slot 3. New always raises an error, so Lua can only
 * work with controllers that already exist on the C# side.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QMapController to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QMapControllerWrap
    {
        /// <summary>
        /// Cached reflected type, shared by the registration call and by GetClassType, so both hand
        /// out the same Type object.
        /// </summary>
        static Type classType = typeof(MELVERIX.QMapController);

        /// <summary>
        /// Run this against the Lua state before any script looks up the MELVERIX.QMapController
        /// name. The same name string is passed to GetUnityObjectSelf in each method callback
        /// below, so a rename has to change both places.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Pairs each Lua-visible name with its static callback. New and GetClassType sit in
            // the same table as the controller's own methods.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("GetRespawnById", GetRespawnById),
                new LuaMethod("CreateFallenWareBox", CreateFallenWareBox),
                new LuaMethod("CreateSpark", CreateSpark),
                new LuaMethod("FindOtherPlayer", FindOtherPlayer),
                new LuaMethod("ShowInteractiveUi", ShowInteractiveUi),
                new LuaMethod("UpdateActorActive", UpdateActorActive),
                new LuaMethod("GetOtherPlayerActorById", GetOtherPlayerActorById),
                new LuaMethod("New", _CreateMELVERIX_QMapController),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Each entry pairs a getter with a setter. PlayerPosition has a null setter, so Lua
            // can read it but gets no accessor for assigning it.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("player", get_player, set_player),
                new LuaField("PlayerPosition", get_PlayerPosition, null),
                new LuaField("_actorClicked", get__actorClicked, set__actorClicked),
                new LuaField("uiController", get_uiController, set_uiController),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QMapController", classType, regs, fields, typeof(MELVERIX.QBaseController));
        }

        /// <summary>
        /// This attribute lets the static method be handed to native Lua as a callback when the
        /// player is compiled ahead of time. That is why every callback here is static and takes
        /// only the state pointer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QMapController(IntPtr L)
        {
            // Raises a Lua error for any call to New, whatever the arguments. The following return
            // only satisfies the int signature of a Lua C function.
            LuaDLL.luaL_error(L, "MELVERIX.QMapController class does not have a constructor function");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the System.Type object itself as the single result.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_player(IntPtr L)
        {
            // Slot 1 is the receiver. GetLuaObject yields null when that slot does not map to a
            // live C# object.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A plain Lua table in slot 1 means the lookup happened on something that is not a
                // wrapped controller, so the name is reported as unknown. Nil or any other
                // non-table value gets the index-on-nil message instead.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name player");
                else
                    return LuaDLL.luaL_error(L, "attempt to index player on a nil value");
            }

            MELVERIX.QMapController obj = (MELVERIX.QMapController)o;
            // The int return tells Lua how many values were pushed; here that is the one field
            // value.
            LuaScriptMgr.Push(L, obj.player);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_player(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name player");
                else
                    return LuaDLL.luaL_error(L, "attempt to index player on a nil value");
            }

            MELVERIX.QMapController obj = (MELVERIX.QMapController)o;
            // The assigned value comes from slot 3, and slot 2 is never read. The value must
            // convert to a QActorController Unity object. Nothing is pushed, so the setter reports
            // zero results.
            obj.player = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObject(L, 3, typeof(MELVERIX.QActorController));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_PlayerPosition(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name PlayerPosition");
                else
                    return LuaDLL.luaL_error(L, "attempt to index PlayerPosition on a nil value");
            }

            MELVERIX.QMapController obj = (MELVERIX.QMapController)o;
            // PlayerPosition only has this read path, because the fields table registers no setter
            // for it.
            LuaScriptMgr.Push(L, obj.PlayerPosition);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get__actorClicked(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name _actorClicked");
                else
                    return LuaDLL.luaL_error(L, "attempt to index _actorClicked on a nil value");
            }

            MELVERIX.QMapController obj = (MELVERIX.QMapController)o;
            // Same receiver check as player, then the current _actorClicked reference is pushed.
            LuaScriptMgr.Push(L, obj._actorClicked);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set__actorClicked(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name _actorClicked");
                else
                    return LuaDLL.luaL_error(L, "attempt to index _actorClicked on a nil value");
            }

            MELVERIX.QMapController obj = (MELVERIX.QMapController)o;
            // Same conversion as the player setter: slot 3 is read as a QActorController Unity
            // object.
            obj._actorClicked = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObject(L, 3, typeof(MELVERIX.QActorController));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_uiController(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name uiController");
                else
                    return LuaDLL.luaL_error(L, "attempt to index uiController on a nil value");
            }

            MELVERIX.QMapController obj = (MELVERIX.QMapController)o;
            // Pushes the stored QMapUIController reference as the one result.
            LuaScriptMgr.Push(L, obj.uiController);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_uiController(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name uiController");
                else
                    return LuaDLL.luaL_error(L, "attempt to index uiController on a nil value");
            }

            MELVERIX.QMapController obj = (MELVERIX.QMapController)o;
            // Converted as a QMapUIController rather than a QActorController, matching the field's
            // type.
            obj.uiController = (MELVERIX.QMapUIController)LuaScriptMgr.GetUnityObject(L, 3, typeof(MELVERIX.QMapUIController));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetRespawnById(IntPtr L)
        {
            // The count includes the receiver, so obj:GetRespawnById(3) passes 2 slots: the
            // controller and the id.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QMapController obj = (MELVERIX.QMapController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QMapController");
            // The cast truncates the Lua number toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            UnityEngine.Transform o = obj.GetRespawnById(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateFallenWareBox(IntPtr L)
        {
            // Four slots: the receiver, a FallenWelfareCfg and two numbers that are each truncated
            // to int.
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.QMapController obj = (MELVERIX.QMapController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QMapController");
            // The config is fetched as a plain .NET object with GetNetObject, unlike the
            // controller in slot 1, which is fetched as a Unity object.
            MELVERIX.FallenWelfareCfg arg0 = (MELVERIX.FallenWelfareCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.FallenWelfareCfg));
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            // The QActorController the call returns is pushed back, so the script receives it as
            // one value.
            MELVERIX.QActorController o = obj.CreateFallenWareBox(arg0, arg1, arg2);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateSpark(IntPtr L)
        {
            // Three slots: the receiver, an int and a Vector3. The vector is read with the
            // dedicated GetVector3 helper rather than as a generic object.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QMapController obj = (MELVERIX.QMapController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QMapController");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
            obj.CreateSpark(arg0, arg1);
            // CreateSpark passes nothing back, so the callback reports zero results.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int FindOtherPlayer(IntPtr L)
        {
            // Same shape as GetOtherPlayerActorById: the receiver plus one int, with one
            // QActorController pushed back.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QMapController obj = (MELVERIX.QMapController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QMapController");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            MELVERIX.QActorController o = obj.FindOtherPlayer(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ShowInteractiveUi(IntPtr L)
        {
            // Two slots: the receiver and the actor to pass on.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QMapController obj = (MELVERIX.QMapController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QMapController");
            // The actor is converted with GetUnityObject, so slot 2 must hold a wrapped
            // QActorController.
            MELVERIX.QActorController arg0 = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObject(L, 2, typeof(MELVERIX.QActorController));
            obj.ShowInteractiveUi(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int UpdateActorActive(IntPtr L)
        {
            // Three slots: the receiver, an actor and a QActorType value.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QMapController obj = (MELVERIX.QMapController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QMapController");
            MELVERIX.QActorController arg0 = (MELVERIX.QActorController)LuaScriptMgr.GetUnityObject(L, 2, typeof(MELVERIX.QActorController));
            // The enum is fetched as a boxed .NET object, and the cast unboxes it, so the object
            // in slot 3 must really be a QActorType.
            MELVERIX.QActorType arg1 = (MELVERIX.QActorType)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QActorType));
            bool o = obj.UpdateActorActive(arg0, arg1);
            // The bool result is the single value returned to Lua.
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetOtherPlayerActorById(IntPtr L)
        {
            // Receiver plus an int id; the id is truncated by the cast just as in GetRespawnById.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QMapController obj = (MELVERIX.QMapController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MELVERIX.QMapController");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            MELVERIX.QActorController o = obj.GetOtherPlayerActorById(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
