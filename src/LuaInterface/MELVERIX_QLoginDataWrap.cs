/*
 * Exposes MELVERIX.QLoginData to Lua scripts. Register builds tables of method and field callbacks
 * and hands them to LuaScriptMgr.RegisterLib, and from then on each callback runs when a script
 * calls a method or reads or writes a field. Every callback receives the Lua state pointer and
 * reads its inputs from fixed stack slots: the object in slot 1, a method argument in slot 2, and
 * an assigned value in slot 3. It forwards the work to the C# object and returns the number of
 * values it pushed back to Lua. Field accessors share one pattern: they resolve slot 1 and raise a
 * Lua error when it yields no QLoginData. Methods instead check the argument count and fetch self
 * by type name.
 */
using UnityEngine;
using System;
using LuaInterface;
using ProtoBuf;

namespace LuaInterface
{
    /// <summary>
    /// Holds only static callbacks plus one cached Type, so the wrapper keeps no per-object state;
    /// all data lives in the QLoginData instances that scripts pass in.
    /// </summary>
    public class MELVERIX_QLoginDataWrap
    {
        /// <summary>
        /// Read only by GetClassType and set once when the wrapper type initializes.
        /// </summary>
        private static Type classType = typeof(MELVERIX.QLoginData);

        /// <summary>
        /// Must run against a Lua state before any script touches MELVERIX.QLoginData. The string
        /// names in the two arrays are the names scripts see, so renaming an entry changes the
        /// script-facing API even if the C# member keeps its name.
        /// </summary>
        public static void Register(System.IntPtr L)
        {
            #region register methods

            // Seven script-callable functions. New and GetClassType are bound to helpers of this
            // wrapper, while the other five forward to QLoginData instance methods of the same
            // name.
            LuaMethod[] methods = new LuaMethod[]
            {
                new LuaMethod("RequestLoginLs", new LuaCSFunction(RequestLoginLs)),
                new LuaMethod("RequestLoginGs", new LuaCSFunction(RequestLoginGs)),
                new LuaMethod("ConnectLoginServer", new LuaCSFunction(ConnectLoginServer)),
                new LuaMethod("RequestEnterGame", new LuaCSFunction(RequestEnterGame)),
                new LuaMethod("EnterGame", new LuaCSFunction(EnterGame)),
                new LuaMethod("New", new LuaCSFunction(_CreateMELVERIX_QLoginData)),
                new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
            };

            #endregion

            #region register fields

            // Nine fields, each pairing a getter with a setter. Instance passes null as its
            // setter, so scripts get no write callback for it.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("accountId", new LuaCSFunction(get_accountId), new LuaCSFunction(set_accountId)),
                new LuaField("playerId", new LuaCSFunction(get_playerId), new LuaCSFunction(set_playerId)),
                new LuaField("identifyingCode", new LuaCSFunction(get_identifyingCode), new LuaCSFunction(set_identifyingCode)),
                new LuaField("GameId", new LuaCSFunction(get_GameId), new LuaCSFunction(set_GameId)),
                new LuaField("IsTourist", new LuaCSFunction(get_IsTourist), new LuaCSFunction(set_IsTourist)),
                new LuaField("Token", new LuaCSFunction(get_Token), new LuaCSFunction(set_Token)),
                new LuaField("mGroup", new LuaCSFunction(get_mGroup), new LuaCSFunction(set_mGroup)),
                new LuaField("Instance", new LuaCSFunction(get_Instance), null),
                new LuaField("SelectedServer", new LuaCSFunction(get_SelectedServer), new LuaCSFunction(set_SelectedServer)),
            };

            #endregion

            // Registers under the name "MELVERIX.QLoginData" with QBaseData as the base type, so
            // scripts also reach the members bound for QBaseData through this table.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QLoginData", typeof(MELVERIX.QLoginData), methods, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QLoginData(IntPtr L)
        {
            // The count is the number of arguments the script passed, since this callback's stack
            // starts with only those arguments.
            int count = LuaDLL.lua_gettop(L);

            // Only zero arguments are accepted. QLoginData.New() gives count 0 and builds an
            // object, but QLoginData:New() passes the class table as an argument, so count is 1
            // and the call reaches the error below.
            if (count == 0)
            {
                MELVERIX.QLoginData obj = new MELVERIX.QLoginData();
                // The fresh object is the one return value, hence the 1 that follows.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }

            LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QLoginData.New");
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the cached System.Type, so a script can hand the type to other bound C# calls
            // that expect one.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_accountId(IntPtr L)
        {
            // Getters find the indexed object in slot 1, with the key in slot 2, and resolve slot
            // 1 to its C# object here.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            // A non-null object of another type throws InvalidCastException at this cast, so only
            // a null result reaches the check below.
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // The message depends on the Lua type of slot 1. A table is reported as lacking
                // the member, and any other value is reported as indexing nil.
                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name accountId");
                else
                    LuaDLL.luaL_error(L, "attempt to index accountId on a nil value");
            }

            // Returns 1 because exactly one value, the field's current content, is pushed.
            LuaScriptMgr.Push(L, obj.accountId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_playerId(IntPtr L)
        {
            // Same resolution and error pattern as get_accountId. Only the member name inside the
            // messages differs, and that holds for every accessor below.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name playerId");
                else
                    LuaDLL.luaL_error(L, "attempt to index playerId on a nil value");
            }

            LuaScriptMgr.Push(L, obj.playerId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_identifyingCode(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name identifyingCode");
                else
                    LuaDLL.luaL_error(L, "attempt to index identifyingCode on a nil value");
            }

            // Pushed through the Push overload that matches the field's C# type, as with the other
            // scalar fields.
            LuaScriptMgr.Push(L, obj.identifyingCode);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_GameId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name GameId");
                else
                    LuaDLL.luaL_error(L, "attempt to index GameId on a nil value");
            }

            LuaScriptMgr.Push(L, obj.GameId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsTourist(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name IsTourist");
                else
                    LuaDLL.luaL_error(L, "attempt to index IsTourist on a nil value");
            }

            // Reads the field through the same Push path as the others, whatever type IsTourist
            // holds.
            LuaScriptMgr.Push(L, obj.IsTourist);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Token(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Token");
                else
                    LuaDLL.luaL_error(L, "attempt to index Token on a nil value");
            }

            // Same single-value return as the other getters.
            LuaScriptMgr.Push(L, obj.Token);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_mGroup(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name mGroup");
                else
                    LuaDLL.luaL_error(L, "attempt to index mGroup on a nil value");
            }

            // Same single-value return as the other getters.
            LuaScriptMgr.Push(L, obj.mGroup);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            // Static property: reads no stack slot, so it works whether a script indexes the class
            // table or an instance. It pushes whatever Instance currently holds.
            LuaScriptMgr.PushObject(L, MELVERIX.QLoginData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_SelectedServer(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name SelectedServer");
                else
                    LuaDLL.luaL_error(L, "attempt to index SelectedServer on a nil value");
            }

            // Uses PushObject rather than Push, unlike the scalar fields above, because
            // SelectedServer holds a ServerListItem object.
            LuaScriptMgr.PushObject(L, obj.SelectedServer);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_accountId(IntPtr L)
        {
            // Setters take the object from slot 1 and the assigned value from slot 3, with the key
            // in slot 2. They push nothing, hence return 0.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name accountId");
                else
                    LuaDLL.luaL_error(L, "attempt to index accountId on a nil value");
            }

            // The number from slot 3 is cast to Int32, which truncates toward zero, so assigning
            // 7.8 stores 7.
            obj.accountId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_playerId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name playerId");
                else
                    LuaDLL.luaL_error(L, "attempt to index playerId on a nil value");
            }

            // Same truncating Int32 conversion as accountId.
            obj.playerId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_identifyingCode(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name identifyingCode");
                else
                    LuaDLL.luaL_error(L, "attempt to index identifyingCode on a nil value");
            }

            // The value is read with GetString, so identifyingCode takes the script's value as a
            // string.
            obj.identifyingCode = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_GameId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name GameId");
                else
                    LuaDLL.luaL_error(L, "attempt to index GameId on a nil value");
            }

            obj.GameId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsTourist(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name IsTourist");
                else
                    LuaDLL.luaL_error(L, "attempt to index IsTourist on a nil value");
            }

            // IsTourist is also assigned from GetString, so whatever a script writes here is read
            // as a string, the same way as Token.
            obj.IsTourist = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_Token(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Token");
                else
                    LuaDLL.luaL_error(L, "attempt to index Token on a nil value");
            }

            // Read with GetString, like identifyingCode.
            obj.Token = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_mGroup(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name mGroup");
                else
                    LuaDLL.luaL_error(L, "attempt to index mGroup on a nil value");
            }

            // Same truncating Int32 conversion as the other numeric setters.
            obj.mGroup = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_SelectedServer(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)o;

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name SelectedServer");
                else
                    LuaDLL.luaL_error(L, "attempt to index SelectedServer on a nil value");
            }

            // GetNetObject is told to expect a ServerListItem in slot 3, and its result is cast to
            // that type before assignment.
            obj.SelectedServer = (MELVERIX.QLoginData.ServerListItem)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QLoginData.ServerListItem));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestLoginLs(IntPtr L)
        {
            // Exactly one stack value is required, the object itself, so the calling form is
            // obj:RequestLoginLs() with a colon.
            LuaScriptMgr.CheckArgsCount(L, 1);
            // Self is looked up with the same type name that Register passes to RegisterLib.
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QLoginData");
            // The call runs synchronously inside this Lua call, and nothing is returned to the
            // script.
            obj.RequestLoginLs();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestLoginGs(IntPtr L)
        {
            // Same one-value check as RequestLoginLs: self only.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QLoginData");
            obj.RequestLoginGs();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ConnectLoginServer(IntPtr L)
        {
            // Takes no argument beyond self, like the other parameterless methods here.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QLoginData");
            obj.ConnectLoginServer();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestEnterGame(IntPtr L)
        {
            // Two stack values are required: self and one number. The calling form is
            // obj:RequestEnterGame(n).
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QLoginData");
            // The argument is cast to Int32, which truncates toward zero, so a script passing 2.9
            // ends up calling RequestEnterGame(2).
            System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            obj.RequestEnterGame(arg0);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int EnterGame(IntPtr L)
        {
            // Again only self is allowed on the stack.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QLoginData obj = (MELVERIX.QLoginData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QLoginData");
            // Returns 0, so the script receives no value from EnterGame.
            obj.EnterGame();
            return 0;
        }
    }
}
