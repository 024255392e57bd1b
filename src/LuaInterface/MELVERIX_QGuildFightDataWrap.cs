/*
 * Exposes MELVERIX.QGuildFightData to Lua scripts: Register builds a table of three methods and
 * seven member accessors and passes them to LuaScriptMgr.RegisterLib under the type's full name.
 * Every callback reads its arguments from the Lua stack of state L, works on the C# object, pushes
 * any result and returns how many values it pushed. The accessors take the object from stack slot
 * 1 and raise a Lua error when that slot yields no object, and the setters read the new value from
 * slot 3. Instance is read-only and needs no object, since it reads a static member.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Bridges MELVERIX.QGuildFightData to Lua. Each static function takes the Lua state and returns
    /// how many results it left on the stack.
    /// </summary>
    public class MELVERIX_QGuildFightDataWrap
    {
        /// <summary>
        /// Holds no state; every callback is static, so Lua never needs an instance of this
        /// wrapper.
        /// </summary>
        public MELVERIX_QGuildFightDataWrap()
        {
        }

        /// <summary>
        /// Returned by GetClassType so Lua code can obtain the wrapped C# type.
        /// </summary>
        private static Type classType = typeof(MELVERIX.QGuildFightData);

        public static void Register(IntPtr L)
        {
            // Methods callable from Lua; "New" maps to the constructor callback below, so scripts
            // create objects with MELVERIX.QGuildFightData.New().
            LuaMethod[] regs =
            {
                new LuaMethod("GetRivalInfoTypeByPeriod", new LuaCSFunction(GetRivalInfoTypeByPeriod)),
                new LuaMethod("New", new LuaCSFunction(_CreateMELVERIX_QGuildFightData)),
                new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
            };

            // Each entry pairs a getter with a setter for one member; Instance has a null setter,
            // so Lua gets no write callback for it.
            LuaField[] fields =
            {
                new LuaField("IsHost", new LuaCSFunction(get_IsHost), new LuaCSFunction(set_IsHost)),
                new LuaField("GuildFightState", new LuaCSFunction(get_GuildFightState), new LuaCSFunction(set_GuildFightState)),
                new LuaField("WinGuildId", new LuaCSFunction(get_WinGuildId), new LuaCSFunction(set_WinGuildId)),
                new LuaField("MyGuildGroup", new LuaCSFunction(get_MyGuildGroup), new LuaCSFunction(set_MyGuildGroup)),
                new LuaField("ClickExit", new LuaCSFunction(get_ClickExit), new LuaCSFunction(set_ClickExit)),
                new LuaField("Instance", new LuaCSFunction(get_Instance), null),
                new LuaField("IsOpen", new LuaCSFunction(get_IsOpen), new LuaCSFunction(set_IsOpen)),
            };

            // Registers the methods and fields under the name MELVERIX.QGuildFightData, with QBaseData
            // given as its base type.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QGuildFightData", typeof(MELVERIX.QGuildFightData), regs, fields, typeof(MELVERIX.QBaseData));
        }

        /// <summary>
        /// The attribute marks the method as a callback entered from native Lua code, which
        /// ahead-of-time compiled runtimes need to produce a native entry point for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QGuildFightData(IntPtr L)
        {
            // lua_gettop gives the number of values on the stack, which on entry is the argument
            // count.
            int count = LuaDLL.lua_gettop(L);

            // Only an empty argument list is accepted: New() pushes one fresh object and returns
            // 1, while New(5) has a count of 1 and reaches the error branch.
            if (count == 0)
            {
				MELVERIX.QGuildFightData obj = new MELVERIX.QGuildFightData();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_error raises a Lua error and does not return normally, so the return 0
				// below only satisfies the C# compiler.
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QGuildFightData.New");
				return 0;
			}
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the cached Type as one result; no stack argument is read.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_IsHost(IntPtr L)
        {
			// Slot 1 holds the object whose member is read.
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			// A missing object is reported by what slot 1 holds: a Lua table gets the
			// unknown-member message, anything else, including nil, gets the nil-index message.
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsHost");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index IsHost on a nil value");
				}
			}
			
			// The bool is pushed as one Lua value.
			LuaScriptMgr.Push(L, obj.IsHost);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_GuildFightState(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			// Same missing-object handling as get_IsHost, with GuildFightState in the messages.
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name GuildFightState");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index GuildFightState on a nil value");
				}
			}
			
			// The int state is pushed as a Lua number.
			LuaScriptMgr.Push(L, obj.GuildFightState);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_WinGuildId(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			// Same missing-object check; the messages name WinGuildId.
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name WinGuildId");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index WinGuildId on a nil value");
				}
			}
			
			LuaScriptMgr.Push(L, obj.WinGuildId);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_MyGuildGroup(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			// Same missing-object check; the messages name MyGuildGroup.
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name MyGuildGroup");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index MyGuildGroup on a nil value");
				}
			}
			
			LuaScriptMgr.Push(L, obj.MyGuildGroup);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_ClickExit(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			// Same missing-object check; the messages name ClickExit.
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ClickExit");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index ClickExit on a nil value");
				}
			}
			
			LuaScriptMgr.Push(L, obj.ClickExit);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
			// Instance is static, so nothing is read from the stack and the result does not depend
			// on what Lua passed.
			LuaScriptMgr.PushObject(L, MELVERIX.QGuildFightData.Instance);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_IsOpen(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			// Same missing-object check; the messages name IsOpen.
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsOpen");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index IsOpen on a nil value");
				}
			}
			
			LuaScriptMgr.Push(L, obj.IsOpen);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_IsHost(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			// A setter checks the target object the same way a getter does before any assignment.
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsHost");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index IsHost on a nil value");
				}
			}
			
			// The assigned value sits in slot 3; slot 2, between the object and the value, is not
			// read.
			obj.IsHost = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_GuildFightState(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name GuildFightState");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index GuildFightState on a nil value");
				}
			}
			
			// The Lua number arrives as a double and the cast truncates toward zero: 3.7 is stored
			// as 3 and -2.9 as -2.
			obj.GuildFightState = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_WinGuildId(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name WinGuildId");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index WinGuildId on a nil value");
				}
			}
			
			// Same truncating conversion, so an id passed as 12.0 is stored as 12 and 12.9 also as
			// 12.
			obj.WinGuildId = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_MyGuildGroup(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name MyGuildGroup");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index MyGuildGroup on a nil value");
				}
			}
			
			// Converted the same way as GuildFightState, so fractional parts are dropped.
			obj.MyGuildGroup = (int)LuaScriptMgr.GetNumber(L, 3);
			return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_ClickExit(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name ClickExit");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index ClickExit on a nil value");
				}
			}
			
			// Read from slot 3 like the other setters.
			obj.ClickExit = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_IsOpen(IntPtr L)
        {
			object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)o;
            
			if(obj == null)
			{
				LuaTypes types = LuaDLL.lua_type(L, 1);
				
				if (types == LuaTypes.LUA_TTABLE)
				{
					LuaDLL.luaL_error(L, "unknown member name IsOpen");
				}
				else
				{
                    LuaDLL.luaL_error(L, "attempt to index IsOpen on a nil value");
				}
			}
			
			// Read from slot 3 like the other setters.
			obj.IsOpen = LuaScriptMgr.GetBoolean(L, 3);
			return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetRivalInfoTypeByPeriod(IntPtr L)
        {
		    // Rejects calls whose argument count differs from one; that single argument is the
		    // object itself, which Lua's colon syntax, as in data:GetRivalInfoTypeByPeriod(),
		    // places in slot 1.
		    LuaScriptMgr.CheckArgsCount(L, 1);
			// Unlike the accessors, the object is fetched through GetNetObjectSelf, which is also
			// given the type name.
			MELVERIX.QGuildFightData obj = (MELVERIX.QGuildFightData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QGuildFightData");
            int o = obj.GetRivalInfoTypeByPeriod();
			// The int result goes back to Lua as one number, matching the return count of 1.
			LuaScriptMgr.Push(L, o);
			return 1;
        }
    }
}
