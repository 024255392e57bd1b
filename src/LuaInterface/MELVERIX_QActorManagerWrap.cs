/*
 * Gives Lua scripts a constructor, the shared Instance, the type object and the actor methods of
 * MELVERIX.QActorManager. Register builds the method and field tables and installs them through
 * LuaScriptMgr.RegisterLib. Most method wrappers first read the Lua argument count. They then test
 * the argument types from slot 1, the receiver, onward and pick the matching C# overload. Next
 * they call it on the receiver and push the ActorBase result, or push nothing for void calls.
 * Calls whose count and types match no branch end in luaL_error. Register must run before scripts
 * can reach any of these names.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QActorManager to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QActorManagerWrap
    {
        /// <summary>
        /// Type of the wrapped class, shared by Register, which passes it to RegisterLib, and
        /// GetClassType, which pushes it to Lua.
        /// </summary>
        static Type classType = typeof(MELVERIX.QActorManager);

        public static void Register(IntPtr L)
        {
            // Names on the left are what Lua scripts call, and they need not match the callback's
            // C# name: "New" reaches _CreateMELVERIX_QActorManager. A QActorManager method left
            // out of this table cannot be called from Lua through this wrapper.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("CreateMapGuardian", CreateMapGuardian),
                new LuaMethod("CreatePet", CreatePet),
                new LuaMethod("CreateMonster", CreateMonster),
                new LuaMethod("CreateWildMonster", CreateWildMonster),
                new LuaMethod("CreateBeast", CreateBeast),
                new LuaMethod("CreateNpc", CreateNpc),
                new LuaMethod("CreatePatrolNpc", CreatePatrolNpc),
                new LuaMethod("CreateActor", CreateActor),
                new LuaMethod("CreateOwnHero", CreateOwnHero),
                new LuaMethod("CreateHero", CreateHero),
                new LuaMethod("AddColliderBox", AddColliderBox),
                new LuaMethod("ScaleActorWithFx", ScaleActorWithFx),
                new LuaMethod("ReleaseActor", ReleaseActor),
                new LuaMethod("AttachShadow", AttachShadow),
                new LuaMethod("New", _CreateMELVERIX_QActorManager),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Instance is exposed as a field with a getter and a null setter, so Lua reads it
            // through get_Instance and no assignment callback is supplied.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Instance", get_Instance, null),
            };

            // classType names the C# type the library stands for, and typeof(object) is given as
            // its base type.
            LuaScriptMgr.RegisterLib(L, "MELVERIX.QActorManager", classType, regs, fields, typeof(object));
        }

        /// <summary>
        /// Backs Lua's New. Only the parameterless constructor is wrapped, so any argument is
        /// rejected.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QActorManager(IntPtr L)
        {
            // lua_gettop returns the number of values on the stack, which for a plain call is the
            // argument count, so QActorManager.New() gives 0.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                MELVERIX.QActorManager obj = new MELVERIX.QActorManager();
                // Wraps the new instance for Lua, and the 1 returned tells Lua there is one
                // result.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // luaL_error raises a Lua error and does not return normally, so the return 0
                // below only ends the method formally.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the System.Type object itself, not an instance, so Lua code can pass it to C#
            // APIs that take a Type.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            // Reads the static property each time Lua asks for it, so a later change to Instance
            // is seen by the next read.
            LuaScriptMgr.Push(L, MELVERIX.QActorManager.Instance);
            return 1;
        }

        /// <summary>
        /// Dispatches Lua calls to three CreateMapGuardian overloads by argument count. Counts
        /// include the receiver: mgr:CreateMapGuardian(cfg, anim) puts mgr, cfg and anim in slots 1
        /// to 3, gives count 3, and takes the second branch.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateMapGuardian(IntPtr L)
        {
            // The colon call syntax in Lua places the receiver in slot 1, so this count is one
            // more than the C# argument count.
            int count = LuaDLL.lua_gettop(L);

            // CheckTypes starts at slot 1 and compares the stack values in order with the listed
            // types, receiver first. Both the count and the types must match before any argument
            // is read.
            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.MapGuardianCfg), typeof(MELVERIX.AnimationCfg), typeof(bool)))
            {
                // Reads the receiver from slot 1 by its type name. Arguments then start at slot 2,
                // so arg0 comes from slot 2 and the bool flag from slot 4.
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.MapGuardianCfg arg0 = (MELVERIX.MapGuardianCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.MapGuardianCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                MELVERIX.ActorBase o = obj.CreateMapGuardian(arg0, arg1, arg2);
                // The ActorBase returned by the C# call is pushed as the single Lua result, which
                // is why this branch returns 1.
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.MapGuardianCfg), typeof(MELVERIX.AnimationCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.MapGuardianCfg arg0 = (MELVERIX.MapGuardianCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.MapGuardianCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                MELVERIX.ActorBase o = obj.CreateMapGuardian(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.MapGuardianCfg)))
            {
                // With only the config in slot 2, the one-argument overload is called and the
                // animation and flag arguments are not passed from Lua.
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.MapGuardianCfg arg0 = (MELVERIX.MapGuardianCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.MapGuardianCfg));
                MELVERIX.ActorBase o = obj.CreateMapGuardian(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Reached when no branch matched, for example a call with only the receiver (count
                // 1) or one whose slot 2 value is not a MapGuardianCfg.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.CreateMapGuardian");
            }

            return 0;
        }

        /// <summary>
        /// Wraps five CreatePet overloads. Two of them take three stack values, so the type in slot
        /// 3 decides between them.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreatePet(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // This is the first three-value form tried. mgr:CreatePet(cfg, 2) has a number in slot
            // 3 and lands here. mgr:CreatePet(cfg, anim) fails this check and falls through to the
            // PetCfg plus AnimationCfg branch further down.
            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.PetCfg), typeof(int)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.PetCfg arg0 = (MELVERIX.PetCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PetCfg));
                // GetNumber returns a double, and the (int) cast drops the fraction toward zero,
                // so 2.9 from Lua becomes 2.
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                MELVERIX.ActorBase o = obj.CreatePet(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.PetCfg), typeof(MELVERIX.AnimationCfg), typeof(bool), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.PetCfg arg0 = (MELVERIX.PetCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PetCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                // The second flag comes from slot 5 and becomes the fourth C# argument; the two
                // bools are passed in stack order.
                bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
                MELVERIX.ActorBase o = obj.CreatePet(arg0, arg1, arg2, arg3);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.PetCfg), typeof(MELVERIX.AnimationCfg), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.PetCfg arg0 = (MELVERIX.PetCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PetCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                MELVERIX.ActorBase o = obj.CreatePet(arg0, arg1, arg2);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.PetCfg), typeof(MELVERIX.AnimationCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.PetCfg arg0 = (MELVERIX.PetCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PetCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                MELVERIX.ActorBase o = obj.CreatePet(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.PetCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.PetCfg arg0 = (MELVERIX.PetCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PetCfg));
                MELVERIX.ActorBase o = obj.CreatePet(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Raised when none of the five forms match, such as a count of 6 or a number where
                // the PetCfg belongs.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.CreatePet");
            }

            return 0;
        }

        /// <summary>
        /// Config object in slot 2, optional AnimationCfg in slot 3 and optional bool in slot 4,
        /// tried from the longest form (count 4) down to config only (count 2).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateMonster(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.MonsterDescCfg), typeof(MELVERIX.AnimationCfg), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.MonsterDescCfg arg0 = (MELVERIX.MonsterDescCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.MonsterDescCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                // With count 4 the slot 4 bool becomes the third C# argument. With count 3 or 2, a
                // shorter overload is called instead of this wrapper passing a value of its own.
                MELVERIX.ActorBase o = obj.CreateMonster(arg0, arg1, arg2);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.MonsterDescCfg), typeof(MELVERIX.AnimationCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.MonsterDescCfg arg0 = (MELVERIX.MonsterDescCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.MonsterDescCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                MELVERIX.ActorBase o = obj.CreateMonster(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.MonsterDescCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.MonsterDescCfg arg0 = (MELVERIX.MonsterDescCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.MonsterDescCfg));
                MELVERIX.ActorBase o = obj.CreateMonster(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Raised for counts outside 2 to 4 or when slot 2 does not hold a MonsterDescCfg.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.CreateMonster");
            }

            return 0;
        }

        /// <summary>
        /// Same dispatch shape as CreateMonster, but slot 2 must hold a WildMonsterCfg for any
        /// branch to match.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateWildMonster(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.WildMonsterCfg), typeof(MELVERIX.AnimationCfg), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.WildMonsterCfg arg0 = (MELVERIX.WildMonsterCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.WildMonsterCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                MELVERIX.ActorBase o = obj.CreateWildMonster(arg0, arg1, arg2);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.WildMonsterCfg), typeof(MELVERIX.AnimationCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.WildMonsterCfg arg0 = (MELVERIX.WildMonsterCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.WildMonsterCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                MELVERIX.ActorBase o = obj.CreateWildMonster(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.WildMonsterCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.WildMonsterCfg arg0 = (MELVERIX.WildMonsterCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.WildMonsterCfg));
                // Config-only form: count 2, receiver plus the WildMonsterCfg.
                MELVERIX.ActorBase o = obj.CreateWildMonster(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.CreateWildMonster");
            }

            return 0;
        }

        /// <summary>
        /// Same dispatch shape as CreateMonster, but slot 2 must hold a BeastCfg for any branch to
        /// match.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateBeast(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.BeastCfg), typeof(MELVERIX.AnimationCfg), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.BeastCfg arg0 = (MELVERIX.BeastCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.BeastCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                MELVERIX.ActorBase o = obj.CreateBeast(arg0, arg1, arg2);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.BeastCfg), typeof(MELVERIX.AnimationCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.BeastCfg arg0 = (MELVERIX.BeastCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.BeastCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                MELVERIX.ActorBase o = obj.CreateBeast(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.BeastCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.BeastCfg arg0 = (MELVERIX.BeastCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.BeastCfg));
                MELVERIX.ActorBase o = obj.CreateBeast(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.CreateBeast");
            }

            return 0;
        }

        /// <summary>
        /// Same dispatch shape as CreateMonster, but slot 2 must hold an NpcCfg for any branch to
        /// match.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateNpc(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.NpcCfg), typeof(MELVERIX.AnimationCfg), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.NpcCfg arg0 = (MELVERIX.NpcCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.NpcCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                MELVERIX.ActorBase o = obj.CreateNpc(arg0, arg1, arg2);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.NpcCfg), typeof(MELVERIX.AnimationCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.NpcCfg arg0 = (MELVERIX.NpcCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.NpcCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                MELVERIX.ActorBase o = obj.CreateNpc(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.NpcCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.NpcCfg arg0 = (MELVERIX.NpcCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.NpcCfg));
                MELVERIX.ActorBase o = obj.CreateNpc(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.CreateNpc");
            }

            return 0;
        }

        /// <summary>
        /// Same dispatch shape as CreateMonster, but slot 2 must hold a PatrolNpcCfg for any branch
        /// to match.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreatePatrolNpc(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.PatrolNpcCfg), typeof(MELVERIX.AnimationCfg), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.PatrolNpcCfg arg0 = (MELVERIX.PatrolNpcCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PatrolNpcCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                MELVERIX.ActorBase o = obj.CreatePatrolNpc(arg0, arg1, arg2);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.PatrolNpcCfg), typeof(MELVERIX.AnimationCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.PatrolNpcCfg arg0 = (MELVERIX.PatrolNpcCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PatrolNpcCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                MELVERIX.ActorBase o = obj.CreatePatrolNpc(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.PatrolNpcCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.PatrolNpcCfg arg0 = (MELVERIX.PatrolNpcCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PatrolNpcCfg));
                MELVERIX.ActorBase o = obj.CreatePatrolNpc(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Raised for counts outside 2 to 4 or when slot 2 does not hold a PatrolNpcCfg.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.CreatePatrolNpc");
            }

            return 0;
        }

        /// <summary>
        /// Takes plain numbers in slots 2 and 3 rather than config objects. An AnimationCullingType
        /// in slot 4 and a further number in slot 5 are optional, tried from five stack values down
        /// to three.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateActor(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(int), typeof(int), typeof(UnityEngine.AnimationCullingType), typeof(int)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                // Both leading numbers are truncated from Lua doubles to int, so 10.6 becomes 10.
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                // The culling type is fetched as an object and unboxed to the Unity enum, so slot
                // 4 must carry a value of that enum type for the cast to succeed.
                UnityEngine.AnimationCullingType arg2 = (UnityEngine.AnimationCullingType)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.AnimationCullingType));
                // The trailing number from slot 5 is truncated to int like the first two.
                int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
                MELVERIX.ActorBase o = obj.CreateActor(arg0, arg1, arg2, arg3);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(int), typeof(int), typeof(UnityEngine.AnimationCullingType)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                UnityEngine.AnimationCullingType arg2 = (UnityEngine.AnimationCullingType)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.AnimationCullingType));
                MELVERIX.ActorBase o = obj.CreateActor(arg0, arg1, arg2);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(int), typeof(int)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                MELVERIX.ActorBase o = obj.CreateActor(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Raised for counts outside 3 to 5 or when slot 2 or 3 is not a number.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.CreateActor");
            }

            return 0;
        }

        /// <summary>
        /// Accepts zero to three arguments after the receiver. mgr:CreateOwnHero() gives count 1
        /// and reaches the parameterless overload in the last branch.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateOwnHero(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // Slot 2 is a number and slots 3 and 4 are bools; each shorter branch drops the last
            // of these.
            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(int), typeof(bool), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
                MELVERIX.ActorBase o = obj.CreateOwnHero(arg0, arg1, arg2);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(int), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                MELVERIX.ActorBase o = obj.CreateOwnHero(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(int)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                MELVERIX.ActorBase o = obj.CreateOwnHero(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager)))
            {
                // The receiver alone is on the stack, so the overload without arguments is called.
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.ActorBase o = obj.CreateOwnHero();
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Raised for counts above 4 or types that break the number-then-bools order.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.CreateOwnHero");
            }

            return 0;
        }

        /// <summary>
        /// Accepts two families of calls. One takes four numbers and a bool. The other takes a
        /// ProfessionCfg, an AnimationCfg, two EquipmentCfg objects and optional extras. Two forms
        /// share a count of 6, so the slot 2 type picks between them.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CreateHero(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            // mgr:CreateHero(1, 2, 3, 4, true) has six values with a number in slot 2 and matches
            // here. mgr:CreateHero(prof, anim, eq1, eq2, 5) also has six but fails at slot 2 and
            // reaches the ProfessionCfg branch ending in a number.
            if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(int), typeof(int), typeof(int), typeof(int), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
                int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
                bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
                MELVERIX.ActorBase o = obj.CreateHero(arg0, arg1, arg2, arg3, arg4);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 7 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.ProfessionCfg), typeof(MELVERIX.AnimationCfg), typeof(MELVERIX.EquipmentCfg), typeof(MELVERIX.EquipmentCfg), typeof(int), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.ProfessionCfg arg0 = (MELVERIX.ProfessionCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.ProfessionCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                // Slots 4 and 5 both hold EquipmentCfg and are passed in stack order, so swapping
                // them in Lua swaps arg2 and arg3.
                MELVERIX.EquipmentCfg arg2 = (MELVERIX.EquipmentCfg)LuaScriptMgr.GetNetObject(L, 4, typeof(MELVERIX.EquipmentCfg));
                MELVERIX.EquipmentCfg arg3 = (MELVERIX.EquipmentCfg)LuaScriptMgr.GetNetObject(L, 5, typeof(MELVERIX.EquipmentCfg));
                int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
                bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
                MELVERIX.ActorBase o = obj.CreateHero(arg0, arg1, arg2, arg3, arg4, arg5);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.ProfessionCfg), typeof(MELVERIX.AnimationCfg), typeof(MELVERIX.EquipmentCfg), typeof(MELVERIX.EquipmentCfg), typeof(int)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.ProfessionCfg arg0 = (MELVERIX.ProfessionCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.ProfessionCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                MELVERIX.EquipmentCfg arg2 = (MELVERIX.EquipmentCfg)LuaScriptMgr.GetNetObject(L, 4, typeof(MELVERIX.EquipmentCfg));
                MELVERIX.EquipmentCfg arg3 = (MELVERIX.EquipmentCfg)LuaScriptMgr.GetNetObject(L, 5, typeof(MELVERIX.EquipmentCfg));
                int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
                MELVERIX.ActorBase o = obj.CreateHero(arg0, arg1, arg2, arg3, arg4);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.ProfessionCfg), typeof(MELVERIX.AnimationCfg), typeof(MELVERIX.EquipmentCfg), typeof(MELVERIX.EquipmentCfg)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.ProfessionCfg arg0 = (MELVERIX.ProfessionCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.ProfessionCfg));
                MELVERIX.AnimationCfg arg1 = (MELVERIX.AnimationCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.AnimationCfg));
                MELVERIX.EquipmentCfg arg2 = (MELVERIX.EquipmentCfg)LuaScriptMgr.GetNetObject(L, 4, typeof(MELVERIX.EquipmentCfg));
                MELVERIX.EquipmentCfg arg3 = (MELVERIX.EquipmentCfg)LuaScriptMgr.GetNetObject(L, 5, typeof(MELVERIX.EquipmentCfg));
                MELVERIX.ActorBase o = obj.CreateHero(arg0, arg1, arg2, arg3);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Raised for counts outside 5 to 7 or when the types fit neither family.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.CreateHero");
            }

            return 0;
        }

        /// <summary>
        /// Wraps a void method, so both branches push nothing and return 0. The float in slot 3 is
        /// optional.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int AddColliderBox(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.ActorBase), typeof(float)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.ActorBase arg0 = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.ActorBase));
                // The Lua double is narrowed to float, which keeps about seven significant decimal
                // digits.
                float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
                obj.AddColliderBox(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.ActorBase)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.ActorBase arg0 = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.ActorBase));
                obj.AddColliderBox(arg0);
                return 0;
            }
            else
            {
                // Raised for counts other than 2 or 3 or when slot 2 is not an ActorBase.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.AddColliderBox");
            }

            return 0;
        }

        /// <summary>
        /// Only one overload is wrapped. Instead of count-and-type dispatch, the count is checked
        /// with CheckArgsCount and the three values are read directly.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ScaleActorWithFx(IntPtr L)
        {
            // The 3 counts the receiver plus the actor and the scale factor, as in
            // mgr:ScaleActorWithFx(actor, 1.5).
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
            MELVERIX.ActorBase arg0 = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.ActorBase));
            float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
            obj.ScaleActorWithFx(arg0, arg1);
            // Nothing is pushed, so Lua receives no return values.
            return 0;
        }

        /// <summary>
        /// The bool in slot 3 is optional. With count 2, the single-argument overload is called
        /// instead.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int ReleaseActor(IntPtr L)
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.ActorBase), typeof(bool)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.ActorBase arg0 = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.ActorBase));
                bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
                obj.ReleaseActor(arg0, arg1);
                return 0;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QActorManager), typeof(MELVERIX.ActorBase)))
            {
                MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
                MELVERIX.ActorBase arg0 = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.ActorBase));
                obj.ReleaseActor(arg0);
                return 0;
            }
            else
            {
                // Raised for counts other than 2 or 3 or when slot 2 is not an ActorBase.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QActorManager.ReleaseActor");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int AttachShadow(IntPtr L)
        {
            // Two stack values are expected: the receiver and the actor passed to AttachShadow.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QActorManager obj = (MELVERIX.QActorManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QActorManager");
            MELVERIX.ActorBase arg0 = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.ActorBase));
            obj.AttachShadow(arg0);
            // Void call, so no results go back to Lua.
            return 0;
        }
    }
}
