/*
 * Exposes MELVERIX.PokedexCfg records to Lua through static callbacks that native Lua calls with a
 * state pointer. Register builds a method list (a constructor and a type lookup) and a field list
 * that pairs each name with a getter and a setter. It passes both lists to
 * LuaScriptMgr.RegisterLib with CfgBase as the base type. Every accessor reads its target record
 * from stack slot 1 and raises a Lua error naming the field when no record is there. It then
 * either pushes one value or writes the value from slot 3. The five numeric fields go through
 * GetNumber with an integer cast, and the others go through GetString.
 */
using System;
namespace LuaInterface
{
    /// <summary>
    /// Binds MELVERIX.PokedexCfg to Lua. Every field gets a getter and a setter, so scripts can read
    /// and overwrite any value on a record they hold.
    /// </summary>
    public class MELVERIX_PokedexCfgWrap
    {
        /// <summary>
        /// Holds no state; registration and every callback here are static, so no instance is used
        /// by the binding.
        /// </summary>
        public MELVERIX_PokedexCfgWrap()
        {
        }
        
        /// <summary>
        /// Cached reflected type that GetClassType hands back; it is set once when the class loads
        /// and nothing in this class reassigns it.
        /// </summary>
        private static Type classType = typeof(MELVERIX.PokedexCfg);
        /// <summary>
        /// Call this once per Lua state before any script touches MELVERIX.PokedexCfg. Until then,
        /// scripts that index the name find nothing.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Each entry pairs a script-visible name with the static callback that runs when a
            // script calls that name on the registered table.
            LuaMethod[] regs = new LuaMethod[]
            {
			    new LuaMethod("New", _CreateMELVERIX_PokedexCfg),
			    new LuaMethod("GetClassType", GetClassType),
            };
            
            // Each entry routes reads and writes of one name to its get_ and set_ callback. A
            // property of PokedexCfg that is not listed here has no accessor in this wrapper, so
            // adding one needs both callbacks and an entry.
            LuaField[] fields = new LuaField[]
            {
			    new LuaField("Type", get_Type, set_Type),
			    new LuaField("MinPetId", get_MinPetId, set_MinPetId),
			    new LuaField("MaxPetId", get_MaxPetId, set_MaxPetId),
			    new LuaField("Icon", get_Icon, set_Icon),
			    new LuaField("Explain", get_Explain, set_Explain),
			    new LuaField("Feature", get_Feature, set_Feature),
			    new LuaField("StarType", get_StarType, set_StarType),
			    new LuaField("StarValue", get_StarValue, set_StarValue),
			    new LuaField("OldFeature", get_OldFeature, set_OldFeature),
			    new LuaField("NewFeature", get_NewFeature, set_NewFeature),
			    new LuaField("Fashions", get_Fashions, set_Fashions),
			    new LuaField("ModelCoefficient", get_ModelCoefficient, set_ModelCoefficient),
			    new LuaField("ModelXy", get_ModelXy, set_ModelXy),
			    new LuaField("Playaction", get_Playaction, set_Playaction),
            };

            // Passing MELVERIX.CfgBase as the base makes its members available to scripts through the
            // same metatable chain. Register CfgBase's wrapper as well, or that inheritance has
            // nothing to point at.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.PokedexCfg", typeof(MELVERIX.PokedexCfg), regs, fields, typeof(MELVERIX.CfgBase));
        }

        /// <summary>
        /// MonoPInvokeCallback marks this static method as a target that native Lua calls back
        /// into, which ahead-of-time compiled builds require for delegates passed to native code.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_PokedexCfg(IntPtr L)
        {
            // lua_gettop counts the arguments on the stack. MELVERIX.PokedexCfg.New() gives 0. The
            // colon form MELVERIX.PokedexCfg:New() passes the table itself, so the count is 1 and
            // the error branch runs.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                // Only the parameterless constructor is reachable from scripts; they fill the
                // record afterwards through the setters below.
                MELVERIX.PokedexCfg obj = new MELVERIX.PokedexCfg();
                // Returning 1 tells Lua to take one result, the new record, from the top of the
                // stack.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and does not return normally; the return 0 below
                // exists because C# needs a value on every path.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.PokedexCfg.New");
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Returns one value, the System.Type of MELVERIX.PokedexCfg, for script code that needs
            // the reflected type.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Type(IntPtr L)
        {
            // Slot 1 holds the receiver being indexed, as in rec.Type. The branch below handles
            // the case where it yields no object.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            // The cast runs before the null check. A null passes through, but an object of another
            // C# type throws InvalidCastException here instead of reaching the Lua error branch.
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A plain Lua table in slot 1 is reported as lacking the member. Nil or any other
                // value gets the nil-index message instead.
                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Type");
                else
                    LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
            }

            // This line is reached only with a non-null obj, because luaL_error does not return.
            // Returning 1 makes the pushed value the single result of the read.
            LuaScriptMgr.Push(L, obj.Type);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_MinPetId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name MinPetId");
                else
                    LuaDLL.luaL_error(L, "attempt to index MinPetId on a nil value");
            }

            // Each getter reads only its own property and never changes the record, so scripts can
            // read fields in any order and get the same values.
            LuaScriptMgr.Push(L, obj.MinPetId);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_MaxPetId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name MaxPetId");
                else
                    LuaDLL.luaL_error(L, "attempt to index MaxPetId on a nil value");
            }

            // MaxPetId is returned without comparing it to MinPetId; both values come back exactly
            // as the record holds them.
            LuaScriptMgr.Push(L, obj.MaxPetId);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Icon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Icon");
                else
                    LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
            }

            // Icon and Explain are integer-valued, since their setters store Int32 values, so this
            // pushes the integer last stored.
            LuaScriptMgr.Push(L, obj.Icon);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Explain(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Explain");
                else
                    LuaDLL.luaL_error(L, "attempt to index Explain on a nil value");
            }

            // Explain is pushed as the integer last written, not as a string.
            LuaScriptMgr.Push(L, obj.Explain);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Feature(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Feature");
                else
                    LuaDLL.luaL_error(L, "attempt to index Feature on a nil value");
            }

            // Feature through Playaction are string fields: their setters use GetString, and these
            // getters push the stored string.
            LuaScriptMgr.Push(L, obj.Feature);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_StarType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name StarType");
                else
                    LuaDLL.luaL_error(L, "attempt to index StarType on a nil value");
            }

            LuaScriptMgr.Push(L, obj.StarType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_StarValue(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name StarValue");
                else
                    LuaDLL.luaL_error(L, "attempt to index StarValue on a nil value");
            }

            // StarValue reaches the script as the stored string; nothing here converts it to a
            // number.
            LuaScriptMgr.Push(L, obj.StarValue);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_OldFeature(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name OldFeature");
                else
                    LuaDLL.luaL_error(L, "attempt to index OldFeature on a nil value");
            }

            LuaScriptMgr.Push(L, obj.OldFeature);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_NewFeature(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name NewFeature");
                else
                    LuaDLL.luaL_error(L, "attempt to index NewFeature on a nil value");
            }

            // OldFeature, NewFeature and Feature are separate strings; reading one never touches
            // the others.
            LuaScriptMgr.Push(L, obj.NewFeature);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Fashions(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Fashions");
                else
                    LuaDLL.luaL_error(L, "attempt to index Fashions on a nil value");
            }

            LuaScriptMgr.Push(L, obj.Fashions);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_ModelCoefficient(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name ModelCoefficient");
                else
                    LuaDLL.luaL_error(L, "attempt to index ModelCoefficient on a nil value");
            }

            LuaScriptMgr.Push(L, obj.ModelCoefficient);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_ModelXy(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name ModelXy");
                else
                    LuaDLL.luaL_error(L, "attempt to index ModelXy on a nil value");
            }

            LuaScriptMgr.Push(L, obj.ModelXy);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int get_Playaction(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Playaction");
                else
                    LuaDLL.luaL_error(L, "attempt to index Playaction on a nil value");
            }

            // Like every getter, this takes only slot 1, so any extra values a caller leaves on
            // the stack are ignored.
            LuaScriptMgr.Push(L, obj.Playaction);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Type(IntPtr L)
        {
            // Setters check the receiver exactly as the getters do, so no write happens when slot
            // 1 gives no record.
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Type");
                else
                    LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
            }

            // Slot 3 carries the assigned value. The cast to Int16 truncates toward zero, so 3.7
            // stores 3 and -2.9 stores -2. The conversion is only well defined within Int16's
            // range of -32768 to 32767.
            obj.Type = (System.Int16)LuaScriptMgr.GetNumber(L, 3);
            // Returning 0 tells Lua the assignment yields no results.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_MinPetId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name MinPetId");
                else
                    LuaDLL.luaL_error(L, "attempt to index MinPetId on a nil value");
            }

            // Same conversion as for Type but to Int32: 12.9 stores 12, and only values within
            // Int32's range convert reliably.
            obj.MinPetId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_MaxPetId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name MaxPetId");
                else
                    LuaDLL.luaL_error(L, "attempt to index MaxPetId on a nil value");
            }

            // MaxPetId is written without reference to MinPetId; each setter touches only its own
            // field.
            obj.MaxPetId = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Icon(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Icon");
                else
                    LuaDLL.luaL_error(L, "attempt to index Icon on a nil value");
            }

            obj.Icon = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Explain(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Explain");
                else
                    LuaDLL.luaL_error(L, "attempt to index Explain on a nil value");
            }

            // Explain takes the same Int32 truncation as Icon, so assigning 4.5 stores 4.
            obj.Explain = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Feature(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Feature");
                else
                    LuaDLL.luaL_error(L, "attempt to index Feature on a nil value");
            }

            // String fields read slot 3 through GetString instead of GetNumber; this setter stores
            // the result with no trimming or format check.
            obj.Feature = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_StarType(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name StarType");
                else
                    LuaDLL.luaL_error(L, "attempt to index StarType on a nil value");
            }

            // StarType and StarValue are stored as strings, not numbers; any parsing of them is
            // left to the code that reads them.
            obj.StarType = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_StarValue(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name StarValue");
                else
                    LuaDLL.luaL_error(L, "attempt to index StarValue on a nil value");
            }

            obj.StarValue = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_OldFeature(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name OldFeature");
                else
                    LuaDLL.luaL_error(L, "attempt to index OldFeature on a nil value");
            }

            obj.OldFeature = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_NewFeature(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name NewFeature");
                else
                    LuaDLL.luaL_error(L, "attempt to index NewFeature on a nil value");
            }

            // NewFeature is written on its own; Feature and OldFeature keep their values.
            obj.NewFeature = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Fashions(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Fashions");
                else
                    LuaDLL.luaL_error(L, "attempt to index Fashions on a nil value");
            }

            obj.Fashions = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_ModelCoefficient(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name ModelCoefficient");
                else
                    LuaDLL.luaL_error(L, "attempt to index ModelCoefficient on a nil value");
            }

            // ModelCoefficient is stored as text; this setter does no numeric parsing, so any
            // conversion to a number happens elsewhere.
            obj.ModelCoefficient = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_ModelXy(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name ModelXy");
                else
                    LuaDLL.luaL_error(L, "attempt to index ModelXy on a nil value");
            }

            // ModelXy is likewise one string; this wrapper does not split it into separate
            // coordinates.
            obj.ModelXy = LuaScriptMgr.GetString(L, 3);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int set_Playaction(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);
            MELVERIX.PokedexCfg obj = (MELVERIX.PokedexCfg)o;			

            if (obj == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    LuaDLL.luaL_error(L, "unknown member name Playaction");
                else
                    LuaDLL.luaL_error(L, "attempt to index Playaction on a nil value");
            }

            // Like every setter, this returns 0, so an assignment leaves no results on the stack
            // for the script.
            obj.Playaction = LuaScriptMgr.GetString(L, 3);
            return 0;
        }
    }
}
