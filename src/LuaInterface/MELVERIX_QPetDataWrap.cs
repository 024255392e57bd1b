/*
 * Binds MELVERIX.QPetData to Lua. Register lists the callable methods and field accessors and
 * registers them under the class name, with QBaseData as the base type. Unlike the controller
 * wrappers, QPetData is fetched as a plain .NET object through GetNetObjectSelf, and New builds
 * one, but only when given no arguments. Four method names map to two C# overloads each; the
 * callback picks one from the slot count and CheckTypes and raises an error when neither fits. The
 * static Instance getter needs no receiver, while every other field accessor checks slot 1 first.
 */
using System;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Exposes MELVERIX.QPetData to Lua with the members the class marks [ExportToLua].
    /// </summary>
    public class MELVERIX_QPetDataWrap
    {
        /// <summary>
        /// Cached reflected type shared by the registration call and GetClassType.
        /// </summary>
        static Type classType = typeof(MELVERIX.QPetData);

        /// <summary>
        /// Run this on the Lua state before scripts use MELVERIX.QPetData. The name string
        /// registered here matches the one every method callback passes to GetNetObjectSelf, so the
        /// two must change together.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Four of these names (RequestEquipSkillBook, GetSkillBookStarUpRequireExp,
            // GetSkillBookProvideExp and GetXpBookProvideExp) lead to callbacks that choose
            // between two C# overloads at call time.
            LuaMethod[] regs = new LuaMethod[]
            {
                new LuaMethod("GetSkillBookFromType", GetSkillBookFromType),
                new LuaMethod("CheckEquipSkillBookIsOk", CheckEquipSkillBookIsOk),
                new LuaMethod("RemoveAllSkillBook", RemoveAllSkillBook),
                new LuaMethod("GetEquipSkillBookCount", GetEquipSkillBookCount),
                new LuaMethod("GetUnEquipSkillBookCount", GetUnEquipSkillBookCount),
                new LuaMethod("GetSkillXpBookCount", GetSkillXpBookCount),
                new LuaMethod("GetUpStarSkillBookCount", GetUpStarSkillBookCount),
                new LuaMethod("GetEquipSkillBook", GetEquipSkillBook),
                new LuaMethod("GetUnEquipSkillBook", GetUnEquipSkillBook),
                new LuaMethod("GetSkillXpBook", GetSkillXpBook),
                new LuaMethod("GetUpStarSkillBook", GetUpStarSkillBook),
                new LuaMethod("IsPetProtectOpen", IsPetProtectOpen),
                new LuaMethod("GetSkillBookList", GetSkillBookList),
                new LuaMethod("RequestEquipSkillBook", RequestEquipSkillBook),
                new LuaMethod("RequestUnequipSkillBook", RequestUnequipSkillBook),
                new LuaMethod("RequestAddStarSkillBook", RequestAddStarSkillBook),
                new LuaMethod("RequestComposeSkillBook", RequestComposeSkillBook),
                new LuaMethod("GetEquipSkillBookCost", GetEquipSkillBookCost),
                new LuaMethod("GetEquipSkillBookRate", GetEquipSkillBookRate),
                new LuaMethod("GetManualEquipSkillBookCost", GetManualEquipSkillBookCost),
                new LuaMethod("GetSkillbookNewStar", GetSkillbookNewStar),
                new LuaMethod("GetSkillBookExpString", GetSkillBookExpString),
                new LuaMethod("GetSkillBookStatUpProgress", GetSkillBookStatUpProgress),
                new LuaMethod("GetSkillBookStarUpRequireExp", GetSkillBookStarUpRequireExp),
                new LuaMethod("GetSkillBookProvideExp", GetSkillBookProvideExp),
                new LuaMethod("GetXpBookProvideExp", GetXpBookProvideExp),
                new LuaMethod("GetSkillBookStarTips", GetSkillBookStarTips),
                new LuaMethod("GetPetCount", GetPetCount),
                new LuaMethod("GetPet", GetPet),
                new LuaMethod("GetDepositPetCount", GetDepositPetCount),
                new LuaMethod("GetDepositPet", GetDepositPet),
                new LuaMethod("GetPetSkillBookCount", GetPetSkillBookCount),
                new LuaMethod("GetPetSkillBook", GetPetSkillBook),
                new LuaMethod("GetPetNameByPetId", GetPetNameByPetId),
                new LuaMethod("GetPetSkill", GetPetSkill),
                new LuaMethod("CheckPetTargetClaimed", CheckPetTargetClaimed),
                new LuaMethod("New", _CreateMELVERIX_QPetData),
                new LuaMethod("GetClassType", GetClassType),
            };

            // Instance has a null setter, so Lua can read the shared instance but has no accessor
            // to replace it. The other five fields register both a getter and a setter.
            LuaField[] fields = new LuaField[]
            {
                new LuaField("Instance", get_Instance, null),
                new LuaField("EquipSkillBook", get_EquipSkillBook, set_EquipSkillBook),
                new LuaField("SelectedPet", get_SelectedPet, set_SelectedPet),
                new LuaField("SelectedSkillBook", get_SelectedSkillBook, set_SelectedSkillBook),
                new LuaField("IsNeedRereshAllSkillBook", get_IsNeedRereshAllSkillBook, set_IsNeedRereshAllSkillBook),
                new LuaField("NeedGetNewFeatureId", get_NeedGetNewFeatureId, set_NeedGetNewFeatureId),
            };

            LuaScriptMgr.RegisterLib(L, "MELVERIX.QPetData", classType, regs, fields, typeof(MELVERIX.QBaseData));
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _CreateMELVERIX_QPetData(IntPtr L)
        {
            // Counts the values Lua passed. QPetData.New() gives 0 and builds an object, while
            // QPetData:New() also passes the class table, gives 1 and lands in the error branch.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                // Uses the parameterless constructor, which is the only construction path this
                // wrapper offers.
                MELVERIX.QPetData obj = new MELVERIX.QPetData();
                // PushObject hands the new instance to Lua as the single result.
                LuaScriptMgr.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Any argument at all is rejected with this message.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QPetData.New");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetClassType(IntPtr L)
        {
            // Pushes the System.Type object as one value.
            LuaScriptMgr.Push(L, classType);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_Instance(IntPtr L)
        {
            // A static read: slot 1 is never inspected, so no receiver check applies and the call
            // cannot fail on a nil receiver.
            LuaScriptMgr.Push(L, MELVERIX.QPetData.Instance);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_EquipSkillBook(IntPtr L)
        {
            // GetLuaObject returns null when slot 1 does not hold a wrapped C# object.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                // A Lua table in slot 1 gives the unknown-member error, and nil or any other
                // non-table value gives the nil-index error. The two messages separate a table
                // receiver from a non-table one.
                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name EquipSkillBook");
                else
                    return LuaDLL.luaL_error(L, "attempt to index EquipSkillBook on a nil value");
            }

            MELVERIX.QPetData obj = (MELVERIX.QPetData)o;
            // Pushes the current SkillBookDto reference as one value.
            LuaScriptMgr.Push(L, obj.EquipSkillBook);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_EquipSkillBook(IntPtr L)
        {
            // Setters repeat the getter's receiver check before touching the value slot.
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name EquipSkillBook");
                else
                    return LuaDLL.luaL_error(L, "attempt to index EquipSkillBook on a nil value");
            }

            MELVERIX.QPetData obj = (MELVERIX.QPetData)o;
            // The value is taken from slot 3, and slot 2 is skipped. It is converted as a
            // ProtoBuf.SkillBookDto .NET object. A null converts to null and is stored as is,
            // while an object of an unrelated type makes the explicit cast throw
            // InvalidCastException.
            obj.EquipSkillBook = (ProtoBuf.SkillBookDto)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtoBuf.SkillBookDto));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_SelectedPet(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SelectedPet");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SelectedPet on a nil value");
            }

            MELVERIX.QPetData obj = (MELVERIX.QPetData)o;
            // Pushes the stored selection as one value.
            LuaScriptMgr.Push(L, obj.SelectedPet);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_SelectedPet(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SelectedPet");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SelectedPet on a nil value");
            }

            MELVERIX.QPetData obj = (MELVERIX.QPetData)o;
            // Converted to the nested type QPetData.PetBase, so Lua must pass an object of that
            // type through slot 3.
            obj.SelectedPet = (MELVERIX.QPetData.PetBase)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.QPetData.PetBase));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_SelectedSkillBook(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SelectedSkillBook");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SelectedSkillBook on a nil value");
            }

            MELVERIX.QPetData obj = (MELVERIX.QPetData)o;
            // Pushes the selected skill book reference.
            LuaScriptMgr.Push(L, obj.SelectedSkillBook);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_SelectedSkillBook(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name SelectedSkillBook");
                else
                    return LuaDLL.luaL_error(L, "attempt to index SelectedSkillBook on a nil value");
            }

            MELVERIX.QPetData obj = (MELVERIX.QPetData)o;
            // Same SkillBookDto conversion as EquipSkillBook; a null from slot 3 clears the
            // selection.
            obj.SelectedSkillBook = (ProtoBuf.SkillBookDto)LuaScriptMgr.GetNetObject(L, 3, typeof(ProtoBuf.SkillBookDto));
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_IsNeedRereshAllSkillBook(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsNeedRereshAllSkillBook");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsNeedRereshAllSkillBook on a nil value");
            }

            MELVERIX.QPetData obj = (MELVERIX.QPetData)o;
            // Pushes the flag as a Lua boolean.
            LuaScriptMgr.Push(L, obj.IsNeedRereshAllSkillBook);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_IsNeedRereshAllSkillBook(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name IsNeedRereshAllSkillBook");
                else
                    return LuaDLL.luaL_error(L, "attempt to index IsNeedRereshAllSkillBook on a nil value");
            }

            MELVERIX.QPetData obj = (MELVERIX.QPetData)o;
            // GetBoolean converts slot 3 to a C# bool before it is stored in the flag.
            obj.IsNeedRereshAllSkillBook = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int get_NeedGetNewFeatureId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name NeedGetNewFeatureId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index NeedGetNewFeatureId on a nil value");
            }

            MELVERIX.QPetData obj = (MELVERIX.QPetData)o;
            // Reads the NeedGetNewFeatureId flag from the receiver in slot 1.
            LuaScriptMgr.Push(L, obj.NeedGetNewFeatureId);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int set_NeedGetNewFeatureId(IntPtr L)
        {
            object o = LuaScriptMgr.GetLuaObject(L, 1);

            if (o == null)
            {
                LuaTypes types = LuaDLL.lua_type(L, 1);

                if (types == LuaTypes.LUA_TTABLE)
                    return LuaDLL.luaL_error(L, "unknown member name NeedGetNewFeatureId");
                else
                    return LuaDLL.luaL_error(L, "attempt to index NeedGetNewFeatureId on a nil value");
            }

            MELVERIX.QPetData obj = (MELVERIX.QPetData)o;
            // Slot 3 is converted to a bool just as the other flag setter does.
            obj.NeedGetNewFeatureId = LuaScriptMgr.GetBoolean(L, 3);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillBookFromType(IntPtr L)
        {
            // The count includes the receiver, so obj:GetSkillBookFromType(2) passes 2 slots.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Lua numbers are truncated toward zero here and in every int argument below, so 2.8
            // becomes 2.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // The SkillBookDto the call returns is pushed back as the only result.
            ProtoBuf.SkillBookDto o = obj.GetSkillBookFromType(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CheckEquipSkillBookIsOk(IntPtr L)
        {
            // Only the receiver is expected, so the slot count must be 1.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // The bool answer is pushed as one value.
            bool o = obj.CheckEquipSkillBookIsOk();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RemoveAllSkillBook(IntPtr L)
        {
            // Receiver only; the callback returns 0, so Lua gets no value back.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            obj.RemoveAllSkillBook();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetEquipSkillBookCount(IntPtr L)
        {
            // Count accessors take only the receiver and push one int. The indexed getters further
            // down take the same receiver plus one int argument.
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int o = obj.GetEquipSkillBookCount();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetUnEquipSkillBookCount(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Same single-slot pattern: one int pushed.
            int o = obj.GetUnEquipSkillBookCount();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillXpBookCount(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Pushes the count from GetSkillXpBookCount as one int.
            int o = obj.GetSkillXpBookCount();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetUpStarSkillBookCount(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Receiver only; the int result becomes the single return value.
            int o = obj.GetUpStarSkillBookCount();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetEquipSkillBook(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // The wrapper applies no range check to the index; that is left to
            // QPetData.GetEquipSkillBook.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            ProtoBuf.SkillBookDto o = obj.GetEquipSkillBook(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetUnEquipSkillBook(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // Same index handling as GetEquipSkillBook, forwarding to the unequipped variant.
            ProtoBuf.SkillBookDto o = obj.GetUnEquipSkillBook(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillXpBook(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // Returns a ProtoBuf.MaterialDto, not a SkillBookDto like its neighbours. That is the
            // type GetXpBookProvideExp expects in slot 2.
            ProtoBuf.MaterialDto o = obj.GetSkillXpBook(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetUpStarSkillBook(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // Int index in, SkillBookDto out, with no range check in the wrapper.
            ProtoBuf.SkillBookDto o = obj.GetUpStarSkillBook(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int IsPetProtectOpen(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // The bool result is pushed for Lua.
            bool o = obj.IsPetProtectOpen();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillBookList(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Lua receives no return values from this call, and the callback returns 0.
            obj.GetSkillBookList();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestEquipSkillBook(IntPtr L)
        {
            // The overload is chosen from the slot count, which includes the receiver.
            // obj:RequestEquipSkillBook(a, b, c) gives 4 and calls the three-int overload, while
            // obj:RequestEquipSkillBook(a, b) gives 3 and calls the two-int overload.
            int count = LuaDLL.lua_gettop(L);

            // CheckTypes starts at slot 1, so the receiver's type is verified together with each
            // argument. With 4 slots and a non-number in slot 3, the 3-slot test also fails on the
            // count, so the call falls through to the error.
            if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QPetData), typeof(int), typeof(int), typeof(int)))
            {
                MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
                obj.RequestEquipSkillBook(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QPetData), typeof(int), typeof(int)))
            {
                MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
                int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
                int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
                obj.RequestEquipSkillBook(arg0, arg1);
                return 0;
            }
            else
            {
                // Reached for any other count or any type mismatch. The callback pushes nothing
                // either way.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QPetData.RequestEquipSkillBook");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestUnequipSkillBook(IntPtr L)
        {
            // Fixed arity, unlike RequestEquipSkillBook: exactly the receiver and two numbers.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            obj.RequestUnequipSkillBook(arg0, arg1);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestAddStarSkillBook(IntPtr L)
        {
            // Four slots: the receiver and three numbers, each truncated to int before forwarding.
            LuaScriptMgr.CheckArgsCount(L, 4);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
            obj.RequestAddStarSkillBook(arg0, arg1, arg2);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int RequestComposeSkillBook(IntPtr L)
        {
            // Receiver plus two ints; nothing is returned to Lua.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            obj.RequestComposeSkillBook(arg0, arg1);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetEquipSkillBookCost(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Takes only the receiver and pushes one string. GetEquipSkillBookRate and
            // GetManualEquipSkillBookCost follow the same shape.
            string o = obj.GetEquipSkillBookCost();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetEquipSkillBookRate(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Single string result.
            string o = obj.GetEquipSkillBookRate();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetManualEquipSkillBookCost(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Receiver only; one string pushed.
            string o = obj.GetManualEquipSkillBookCost();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillbookNewStar(IntPtr L)
        {
            // Slot 2 is a SkillBookDto object and slot 3 a number truncated to int. One int is
            // pushed back.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            ProtoBuf.SkillBookDto arg0 = (ProtoBuf.SkillBookDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.SkillBookDto));
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            int o = obj.GetSkillbookNewStar(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillBookExpString(IntPtr L)
        {
            // Same argument layout as GetSkillbookNewStar, but the result is a string.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            ProtoBuf.SkillBookDto arg0 = (ProtoBuf.SkillBookDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.SkillBookDto));
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            string o = obj.GetSkillBookExpString(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillBookStatUpProgress(IntPtr L)
        {
            // Receiver plus a SkillBookDto. The float result is pushed as a Lua number.
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            ProtoBuf.SkillBookDto arg0 = (ProtoBuf.SkillBookDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.SkillBookDto));
            float o = obj.GetSkillBookStatUpProgress(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillBookStarUpRequireExp(IntPtr L)
        {
            // Dispatch on slot count, like RequestEquipSkillBook but with object types. Three
            // slots ending in a SkillBookCfg select the two-argument overload, and two slots
            // select the one-argument overload.
            int count = LuaDLL.lua_gettop(L);

            // If slot 3 holds something other than a SkillBookCfg, the count is still 3, so the
            // 2-slot branch cannot match either and the call errors.
            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QPetData), typeof(ProtoBuf.SkillBookDto), typeof(MELVERIX.SkillBookCfg)))
            {
                MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
                ProtoBuf.SkillBookDto arg0 = (ProtoBuf.SkillBookDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.SkillBookDto));
                MELVERIX.SkillBookCfg arg1 = (MELVERIX.SkillBookCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.SkillBookCfg));
                int o = obj.GetSkillBookStarUpRequireExp(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QPetData), typeof(ProtoBuf.SkillBookDto)))
            {
                MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
                ProtoBuf.SkillBookDto arg0 = (ProtoBuf.SkillBookDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.SkillBookDto));
                // The single-argument overload gets only the SkillBookDto; any config lookup
                // happens inside QPetData.
                int o = obj.GetSkillBookStarUpRequireExp(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Raised for a wrong count or for types that CheckTypes rejects.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QPetData.GetSkillBookStarUpRequireExp");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillBookProvideExp(IntPtr L)
        {
            // The same two-overload scheme as GetSkillBookStarUpRequireExp: 3 slots with a
            // SkillBookCfg, or 2 slots with just the SkillBookDto.
            int count = LuaDLL.lua_gettop(L);

            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QPetData), typeof(ProtoBuf.SkillBookDto), typeof(MELVERIX.SkillBookCfg)))
            {
                MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
                ProtoBuf.SkillBookDto arg0 = (ProtoBuf.SkillBookDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.SkillBookDto));
                MELVERIX.SkillBookCfg arg1 = (MELVERIX.SkillBookCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.SkillBookCfg));
                int o = obj.GetSkillBookProvideExp(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QPetData), typeof(ProtoBuf.SkillBookDto)))
            {
                MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
                ProtoBuf.SkillBookDto arg0 = (ProtoBuf.SkillBookDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.SkillBookDto));
                // The int result is pushed as one value in either branch.
                int o = obj.GetSkillBookProvideExp(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Neither branch matched on count or types.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QPetData.GetSkillBookProvideExp");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetXpBookProvideExp(IntPtr L)
        {
            // Mirrors GetSkillBookProvideExp with MaterialDto and MaterialCfg in place of the
            // skill book types. A MaterialDto from GetSkillXpBook fits slot 2.
            int count = LuaDLL.lua_gettop(L);

            if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QPetData), typeof(ProtoBuf.MaterialDto), typeof(MELVERIX.MaterialCfg)))
            {
                MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
                ProtoBuf.MaterialDto arg0 = (ProtoBuf.MaterialDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.MaterialDto));
                MELVERIX.MaterialCfg arg1 = (MELVERIX.MaterialCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.MaterialCfg));
                int o = obj.GetXpBookProvideExp(arg0, arg1);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QPetData), typeof(ProtoBuf.MaterialDto)))
            {
                MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
                ProtoBuf.MaterialDto arg0 = (ProtoBuf.MaterialDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.MaterialDto));
                // The one-argument overload receives only the MaterialDto.
                int o = obj.GetXpBookProvideExp(arg0);
                LuaScriptMgr.Push(L, o);
                return 1;
            }
            else
            {
                // Reached when the count is neither 2 nor 3, or the types do not line up.
                LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QPetData.GetXpBookProvideExp");
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetSkillBookStarTips(IntPtr L)
        {
            // The number comes first here, in slot 2, and the SkillBookCfg second, in slot 3.
            // GetSkillbookNewStar takes its object first.
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            MELVERIX.SkillBookCfg arg1 = (MELVERIX.SkillBookCfg)LuaScriptMgr.GetNetObject(L, 3, typeof(MELVERIX.SkillBookCfg));
            string o = obj.GetSkillBookStarTips(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPetCount(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Receiver only; pushes the pet count as an int.
            int o = obj.GetPetCount();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPet(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // A PetDto like this one is the argument type that GetPetSkillBookCount and
            // GetPetSkillBook read from slot 2.
            ProtoBuf.PetDto o = obj.GetPet(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetDepositPetCount(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Receiver only; one int result.
            int o = obj.GetDepositPetCount();
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetDepositPet(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // The result type is SimplePetDto, which differs from GetPet's PetDto.
            ProtoBuf.SimplePetDto o = obj.GetDepositPet(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPetSkillBookCount(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // Slot 2 is converted as a ProtoBuf.PetDto .NET object before being forwarded.
            ProtoBuf.PetDto arg0 = (ProtoBuf.PetDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.PetDto));
            int o = obj.GetPetSkillBookCount(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPetSkillBook(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            ProtoBuf.PetDto arg0 = (ProtoBuf.PetDto)LuaScriptMgr.GetNetObject(L, 2, typeof(ProtoBuf.PetDto));
            int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
            // Takes a PetDto and an int index and pushes the SkillBookDto the call returns.
            ProtoBuf.SkillBookDto o = obj.GetPetSkillBook(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPetNameByPetId(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // Receiver plus an int pet id; the name comes back as one string.
            string o = obj.GetPetNameByPetId(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int GetPetSkill(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            // The argument is a MELVERIX.PetCfg config object, not one of the ProtoBuf pet types.
            MELVERIX.PetCfg arg0 = (MELVERIX.PetCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PetCfg));
            System.Collections.Generic.List<int> o = obj.GetPetSkill(arg0);
            // The List<int> goes back through the same Push call used for the other results, as
            // one value.
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int CheckPetTargetClaimed(IntPtr L)
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            MELVERIX.QPetData obj = (MELVERIX.QPetData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MELVERIX.QPetData");
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
            // Receiver plus an int; the bool answer is the single result.
            bool o = obj.CheckPetTargetClaimed(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
    }
}
