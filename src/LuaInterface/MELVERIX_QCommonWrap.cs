/*
 * Exposes the static helpers of MELVERIX.QCommon to Lua scripts. Register builds a table of
 * name-to-callback pairs and one field that has only a getter, then hands both to
 * LuaScriptMgr.RegisterLib under the library name "MELVERIX.QCommon". From then on, a Lua call by
 * one of those names runs one of the private static callbacks below. Each callback reads its
 * arguments from the Lua stack by 1-based position, converts them to C# types, calls the matching
 * QCommon method, pushes any result and returns the number of values it pushed. Callbacks that
 * accept several argument shapes count the arguments with lua_gettop and test the shapes in order,
 * and the first matching shape wins.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace LuaInterface
{
	/// <summary>
	/// Holds only static wrappers and one static cached Type. The instance constructor below does
	/// nothing, and no wrapper reads instance data.
	/// </summary>
	public class MELVERIX_QCommonWrap
	{
		public MELVERIX_QCommonWrap()
		{
		}
		/// <summary>
		/// Resolved once, when the class is initialized, and pushed unchanged by every GetClassType
		/// call.
		/// </summary>
		private static Type classType = typeof(MELVERIX.QCommon);
		/// <summary>
		/// Binds the MELVERIX.QCommon static helpers into the Lua state as the library "MELVERIX.QCommon".
		/// This must run before any script touches that table.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// Each LuaMethod pairs the name a Lua script calls with the static callback that runs
			// for it. The Lua name need not match the C# method name: "New" maps to
			// _CreateMELVERIX_QCommon. A wrapper method that is not listed here cannot be reached
			// from Lua, however it is written.
			LuaMethod[] reg = new LuaMethod[]
			{
				new LuaMethod("GetIntFromStringEnding", GetIntFromStringEnding),
				new LuaMethod("GetColorString", GetColorString),
				new LuaMethod("IsTouchBegin", IsTouchBegin),
				new LuaMethod("IsTouching", IsTouching),
				new LuaMethod("IsTouchEnd", IsTouchEnd),
				new LuaMethod("GetTouchPos", GetTouchPos),
				new LuaMethod("PlayAnimation", PlayAnimation),
				new LuaMethod("PlayActorMove", PlayActorMove),
				new LuaMethod("ActivityOpenDate2TimeStamp", ActivityOpenDate2TimeStamp),
				new LuaMethod("ActivityTimeStamp2DateString", ActivityTimeStamp2DateString),
				new LuaMethod("ActivityTimeStamp2DateDesc", ActivityTimeStamp2DateDesc),
				new LuaMethod("GetDayOfWeek", GetDayOfWeek),
				new LuaMethod("IsMoneyEnough", IsMoneyEnough),
				new LuaMethod("SetLimitTimeDiamond", SetLimitTimeDiamond),
				new LuaMethod("CreateDiamondTips", CreateDiamondTips),
				new LuaMethod("GetPetName", GetPetName),
				new LuaMethod("GetSkillBookShortName", GetSkillBookShortName),
				new LuaMethod("GetConfigTypeByCfgId", GetConfigTypeByCfgId),
				new LuaMethod("GetQualityColor", GetQualityColor),
				new LuaMethod("GetMaterialIconNameByCfgId", GetMaterialIconNameByCfgId),
				new LuaMethod("GetGoodsNameByCfgId", GetGoodsNameByCfgId),
				new LuaMethod("CreateAutoTips", CreateAutoTips),
				new LuaMethod("CreateQuickRechargeUI", CreateQuickRechargeUI),
				new LuaMethod("OpenRechargeUi", OpenRechargeUi),
				new LuaMethod("SetBtnEnabled", SetBtnEnabled),
				new LuaMethod("SetBtnGrey", SetBtnGrey),
				new LuaMethod("ChangeParticleRenderQueue", ChangeParticleRenderQueue),
				new LuaMethod("GetProfessionIndexById", GetProfessionIndexById),
				new LuaMethod("GetAlignCenterPos_Horizontal", GetAlignCenterPos_Horizontal),
				new LuaMethod("GetAlignCenterPos_Vertical", GetAlignCenterPos_Vertical),
				new LuaMethod("QuickJump", QuickJump),
				new LuaMethod("OpenFunctionUi", OpenFunctionUi),
				new LuaMethod("CheckBuyType", CheckBuyType),
				new LuaMethod("CheckCanBuyToken", CheckCanBuyToken),
				new LuaMethod("SetIconSprite", SetIconSprite),
				new LuaMethod("SetQualitySprite", SetQualitySprite),
				new LuaMethod("SetBorderSprite", SetBorderSprite),
				new LuaMethod("SetCommonPetSprite", SetCommonPetSprite),
				new LuaMethod("SetCommonItemSprite", SetCommonItemSprite),
				new LuaMethod("PopupCombatEffectiveness", PopupCombatEffectiveness),
				new LuaMethod("CreateBuyGold", CreateBuyGold),
				new LuaMethod("ShowPetAtt", ShowPetAtt),
				new LuaMethod("GetRandomPos", GetRandomPos),
				new LuaMethod("CreateBagFullTipsUI", CreateBagFullTipsUI),
				new LuaMethod("CreateCommonPopupUI", CreateCommonPopupUI),
				new LuaMethod("CreateSignPopupUI", CreateSignPopupUI),
				new LuaMethod("InputValidation", InputValidation),
				new LuaMethod("RegisterClickEvent", RegisterClickEvent),
				new LuaMethod("RegisterOnDragEvent", RegisterOnDragEvent),
				new LuaMethod("RegisterOnChangeEvent", RegisterOnChangeEvent),
				new LuaMethod("RegisterOnDragFinishedEvent", RegisterOnDragFinishedEvent),
				new LuaMethod("RegisterOnItemChangeEvent", RegisterOnItemChangeEvent),
				new LuaMethod("RegisterQGridLoopExEvent", RegisterQGridLoopExEvent),
				new LuaMethod("RegisterUIGridOnReposition", RegisterUIGridOnReposition),
				new LuaMethod("RegisterOnFinish", RegisterOnFinish),
				new LuaMethod("RegisterToggleOnChange", RegisterToggleOnChange),
				new LuaMethod("RegisterInputOnChange", RegisterInputOnChange),
				new LuaMethod("RegisterPressEvent", RegisterPressEvent),
				new LuaMethod("SetProtoBufferPointer", SetProtoBufferPointer),
				new LuaMethod("StringToByte", StringToByte),
				new LuaMethod("SendSelfMessage", SendSelfMessage),
				new LuaMethod("SetToggleActivateObject", SetToggleActivateObject),
				new LuaMethod("RegisterShowContentsEvent", RegisterShowContentsEvent),
				new LuaMethod("RegisterLinkClickEventForLabel", RegisterLinkClickEventForLabel),
				new LuaMethod("RemoveRegisterLinkClickEventForLabel", RemoveRegisterLinkClickEventForLabel),
				new LuaMethod("CreatePersonalZoneUI", CreatePersonalZoneUI),
				new LuaMethod("New", _CreateMELVERIX_QCommon),
				new LuaMethod("GetClassType", GetClassType),
				new LuaMethod("CallBaseLuaFunction", CallBaseLuaFunction),
				new LuaMethod("RegisterUIScrollViewOnDragToBound", RegisterUIScrollViewOnDragToBound),
				new LuaMethod("CalculateMixedTextLength", CalculateMixedTextLength),
				new LuaMethod("ShowToggleInCommonPopupUI", ShowToggleInCommonPopupUI)
			};
			// The getter is passed and the setter slot is null, so no setter is registered for
			// isApplePlatform through this array.
			LuaField[] fields = new LuaField[]
			{
				new LuaField("isApplePlatform", get_isApplePlatform, null)
			};
			// Methods and fields are registered together in this one call, with typeof(object)
			// passed as the base type. Adding a wrapper therefore means writing the method and
			// also adding its entry to reg or fields above.
			LuaScriptMgr.RegisterLib(L, "MELVERIX.QCommon", typeof(MELVERIX.QCommon), reg, fields, typeof(object));
		}

		/// <summary>
		/// The attribute marks each callback for calls from native Lua code, which Unity builds
		/// compiled ahead of time require. Every callback returns how many values it left on the
		/// Lua stack as results, and 0 means the Lua caller receives nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int _CreateMELVERIX_QCommon(IntPtr L)
		{
			// lua_gettop gives the number of arguments the script passed. New() with none builds
			// one QCommon and pushes it as a single result. Any argument at all, for example
			// New(1), takes the luaL_error branch, which raises a Lua error instead of returning
			// normally.
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				MELVERIX.QCommon obj = new MELVERIX.QCommon();
				LuaScriptMgr.PushObject(L, obj);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QCommon.New");
				return 0;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetClassType(IntPtr L)
		{
			// Pushes the cached Type of MELVERIX.QCommon, not an instance of it.
			LuaScriptMgr.Push(L, classType);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int get_isApplePlatform(IntPtr L)
		{
			// The static field is read on every Lua access, so a script sees its current value and
			// not a copy taken when the library was registered.
			LuaScriptMgr.Push(L, MELVERIX.QCommon.isApplePlatform);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetIntFromStringEnding(IntPtr L)
		{
			// Exactly one argument is expected. The string goes to QCommon unchanged, and the int
			// it returns is pushed back as a Lua number.
			LuaScriptMgr.CheckArgsCount(L, 1);
			string _str = LuaScriptMgr.GetLuaString(L, 1);
			int o = MELVERIX.QCommon.GetIntFromStringEnding(_str);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetColorString(IntPtr L)
		{
			// Two arguments are expected in this order: the text, then a Unity Color read through
			// GetColor. The string QCommon builds from them is the one result.
			LuaScriptMgr.CheckArgsCount(L, 2);
			string txt = LuaScriptMgr.GetLuaString(L, 1);
			Color color = LuaScriptMgr.GetColor(L, 2);
			string o = MELVERIX.QCommon.GetColorString(txt, color);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int IsTouchBegin(IntPtr L)
		{
			// IsTouchBegin, IsTouching and IsTouchEnd all take no arguments and push the one
			// boolean their QCommon method returns.
			LuaScriptMgr.CheckArgsCount(L, 0);
			bool o = MELVERIX.QCommon.IsTouchBegin();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int IsTouching(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			bool o = MELVERIX.QCommon.IsTouching();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int IsTouchEnd(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			bool o = MELVERIX.QCommon.IsTouchEnd();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetTouchPos(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The Vector3 is pushed through the Vector3 overload of Push, so Lua receives it as a
			// vector value and not as an opaque object.
			Vector3 o = MELVERIX.QCommon.GetTouchPos();
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int PlayAnimation(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// Only the shape of an ActorBase followed by a string is accepted. The three remaining
			// QCommon parameters are fixed here to false, -1f and false, so Lua cannot choose
			// them. The float QCommon returns is pushed as the one result.
			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.ActorBase), typeof(string)))
			{
				MELVERIX.ActorBase actor = (MELVERIX.ActorBase)LuaScriptMgr.GetNetObject(L, 1, typeof(MELVERIX.ActorBase));
				string anim = LuaScriptMgr.GetLuaString(L, 2);
				float o = MELVERIX.QCommon.PlayAnimation(actor, anim, false, -1f, false);
				LuaScriptMgr.Push(L, o);
				return 1;
			}
			else
			{
				// Any other argument count or type raises a Lua error through luaL_error.
				LuaDLL.luaL_error(L, "invalid arguments to method: Application.LoadLevelAsync");
				return 0;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int PlayActorMove(IntPtr L)
		{
			// Six positional arguments: a GameObject, an id number, then four Transforms in the
			// order target, point, bornPos, InPanel. The four Transforms share one type, so if a
			// script swaps two of them the type conversion cannot catch it. Nothing is pushed
			// back.
			LuaScriptMgr.CheckArgsCount(L, 6);
			GameObject actor = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
			// The (int) cast on a Lua number truncates toward zero, so 12.7 becomes 12 and -3.5
			// becomes -3. Every "(int)LuaScriptMgr.GetNumber" in this class converts the same way.
			int actorID = (int)LuaScriptMgr.GetNumber(L, 2);
			Transform target = (Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(Transform));
			Transform point = (Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(Transform));
			Transform bornPos = (Transform)LuaScriptMgr.GetUnityObject(L, 5, typeof(Transform));
			Transform InPanel = (Transform)LuaScriptMgr.GetUnityObject(L, 6, typeof(Transform));
			MELVERIX.QCommon.PlayActorMove(actor, actorID, target, point, bornPos, InPanel);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int ActivityOpenDate2TimeStamp(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The date text is passed as read, and the int QCommon derives from it is pushed as a
			// Lua number.
			string day = LuaScriptMgr.GetLuaString(L, 1);
			int o = MELVERIX.QCommon.ActivityOpenDate2TimeStamp(day);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int ActivityTimeStamp2DateString(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The timestamp arrives as a Lua number and is truncated to int before conversion, so
			// 1000.9 is handled as 1000. A script must therefore pass whole-second values to get
			// exact results.
			int _serverTime = (int)LuaScriptMgr.GetNumber(L, 1);
			string o = MELVERIX.QCommon.ActivityTimeStamp2DateString(_serverTime);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int ActivityTimeStamp2DateDesc(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Reads its argument and converts it exactly as ActivityTimeStamp2DateString does.
			// Only the QCommon method that formats the string differs.
			int _serverTime = (int)LuaScriptMgr.GetNumber(L, 1);
			string o = MELVERIX.QCommon.ActivityTimeStamp2DateDesc(_serverTime);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetDayOfWeek(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The argument must be a DateTime object created on the C# side. GetNetObject returns
			// it as object, and the cast unboxes it before GetDayOfWeek turns it into the int that
			// is pushed.
			DateTime day = (DateTime)LuaScriptMgr.GetNetObject(L, 1, typeof(DateTime));
			int o = MELVERIX.QCommon.GetDayOfWeek(day);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int IsMoneyEnough(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// Both arguments must pass the int type check before they are read. need and
			// consumeType are truncated to int, and the boolean QCommon returns is pushed. Any
			// other shape raises a Lua error.
			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(int)))
			{
				int need = (int)LuaScriptMgr.GetNumber(L, 1);
				int consumeType = (int)LuaScriptMgr.GetNumber(L, 2);
				bool o = MELVERIX.QCommon.IsMoneyEnough(need, consumeType);
				LuaScriptMgr.Push(L, o);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QCommon.IsMoneyEnough");
				return 0;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetLimitTimeDiamond(IntPtr L)
		{
			// Two Transforms are expected: the widget first, then the panel base. No value is
			// returned to Lua.
			LuaScriptMgr.CheckArgsCount(L, 2);
			Transform widget = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
			Transform panelBase = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
			MELVERIX.QCommon.SetLimitTimeDiamond(widget, panelBase);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CreateDiamondTips(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// One Transform is expected, and it is passed straight to QCommon. Nothing is pushed
			// back.
			Transform contentChild = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
			MELVERIX.QCommon.CreateDiamondTips(contentChild);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetPetName(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The PetDto must be a C# object that Lua already holds, fetched here with
			// GetNetObject. The name QCommon builds from it is pushed as a Lua string.
			PetDto petDto = (PetDto)LuaScriptMgr.GetNetObject(L, 1, typeof(PetDto));
			string o = MELVERIX.QCommon.GetPetName(petDto);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetSkillBookShortName(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The SkillBookCfg is fetched as a C# object, and the short name string QCommon
			// returns is the one result.
			MELVERIX.SkillBookCfg cfg = (MELVERIX.SkillBookCfg)LuaScriptMgr.GetNetObject(L, 1, typeof(MELVERIX.SkillBookCfg));
			string o = MELVERIX.QCommon.GetSkillBookShortName(cfg);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetConfigTypeByCfgId(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			MELVERIX.QConfigType o = MELVERIX.QCommon.GetConfigTypeByCfgId(id);
			// Casting to Enum makes the compiler pick the Enum overload of Push, so the
			// QConfigType value reaches Lua through that overload and not as a plain int.
			LuaScriptMgr.Push(L, (Enum)o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetQualityColor(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The quality number is truncated to int, for example 3.0 becomes 3. The Color QCommon
			// maps it to is pushed through the Color overload.
			int quality = (int)LuaScriptMgr.GetNumber(L, 1);
			Color o = MELVERIX.QCommon.GetQualityColor(quality);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetMaterialIconNameByCfgId(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The id is truncated to int, and the icon name string is pushed back.
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			string o = MELVERIX.QCommon.GetMaterialIconNameByCfgId(id);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetGoodsNameByCfgId(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Converts its argument the same way as GetMaterialIconNameByCfgId, but asks QCommon
			// for the goods name.
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			string o = MELVERIX.QCommon.GetGoodsNameByCfgId(id);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CreateAutoTips(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// Accepts a single string, or a string followed by an int. In both shapes QCommon
			// receives the content with the fixed trailing values 3, 1 and 0f. Any other shape
			// raises a Lua error.
			if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
			{
				string content = LuaScriptMgr.GetLuaString(L, 1);
				MELVERIX.QUIManager.UI_Instance o = MELVERIX.QCommon.CreateAutoTips(content, 3, 1, 0f);
				// PushObject hands Lua a reference to the returned UI_Instance, so a script can
				// keep the created tip.
				LuaScriptMgr.PushObject(L, o);
				return 1;
			}
			else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(int)))
			{
				string content = LuaScriptMgr.GetLuaString(L, 1);
				MELVERIX.QUIManager.UI_Instance o = MELVERIX.QCommon.CreateAutoTips(content, 3, 1, 0f);
				LuaScriptMgr.PushObject(L, o);
				return 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: QCommon.CreateAutoTips");
				return 0;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CreateQuickRechargeUI(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);

			// With no argument QCommon receives string.Empty. With one string argument it receives
			// that string. In both cases nothing is pushed back.
			if (count == 0)
			{
				MELVERIX.QCommon.CreateQuickRechargeUI(string.Empty);
				return 0;
			}
			else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
			{
				LuaScriptMgr.CheckArgsCount(L, 1);
				string statement = LuaScriptMgr.GetLuaString(L, 1);
				MELVERIX.QCommon.CreateQuickRechargeUI(statement);
				return 0;
			}
			else
			{
				return 1;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int OpenRechargeUi(IntPtr L)
		{
			// Takes no arguments and pushes nothing. All of its effect happens inside QCommon.
			LuaScriptMgr.CheckArgsCount(L, 0);
			MELVERIX.QCommon.OpenRechargeUi();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetBtnEnabled(IntPtr L)
		{
			// A Transform and a boolean are expected in that order, and the flag is passed
			// straight through.
			LuaScriptMgr.CheckArgsCount(L, 2);
			Transform btn = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
			bool enabled = LuaScriptMgr.GetBoolean(L, 2);
			MELVERIX.QCommon.SetBtnEnabled(btn, enabled);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetBtnGrey(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// The one-argument shape passes true as the second QCommon parameter. The two-argument
			// shape passes the boolean the script supplied. Any other shape raises a Lua error.
			if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform)))
			{
				Transform btn = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
				MELVERIX.QCommon.SetBtnGrey(btn, true);
				return 0;
			}
			else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(bool)))
			{
				Transform btn = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
				bool isGrey = LuaScriptMgr.GetBoolean(L, 2);
				MELVERIX.QCommon.SetBtnGrey(btn, isGrey);
				return 0;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: QCommon.SetBtnGrey");
				return 0;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int ChangeParticleRenderQueue(IntPtr L)
		{
			// The change amount is truncated to int before the call, so fractional values are
			// dropped.
			LuaScriptMgr.CheckArgsCount(L, 2);
			Transform effect = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
			int change = (int)LuaScriptMgr.GetNumber(L, 2);
			MELVERIX.QCommon.ChangeParticleRenderQueue(effect, change);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetProfessionIndexById(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The id is truncated to int, and the index QCommon returns is pushed as a Lua number.
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			int o = MELVERIX.QCommon.GetProfessionIndexById(id);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetAlignCenterPos_Horizontal(IntPtr L)
		{
			// Four arguments: the origin position as a Vector3, then the per-item offset, the
			// total count and the shown count, each truncated to int. The Vector3 array QCommon
			// returns is pushed as a single value through PushArray.
			LuaScriptMgr.CheckArgsCount(L, 4);
			Vector3 pos = LuaScriptMgr.GetVector3(L, 1);
			int perOffset = (int)LuaScriptMgr.GetNumber(L, 2);
			int totalCount = (int)LuaScriptMgr.GetNumber(L, 3);
			int showCount = (int)LuaScriptMgr.GetNumber(L, 4);
			Vector3[] o = MELVERIX.QCommon.GetAlignCenterPos_Horizontal(pos, perOffset, totalCount, showCount);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetAlignCenterPos_Vertical(IntPtr L)
		{
			// Reads its arguments and returns its result exactly as the horizontal version does.
			// Only the QCommon method that computes the positions differs.
			LuaScriptMgr.CheckArgsCount(L, 4);
			Vector3 pos = LuaScriptMgr.GetVector3(L, 1);
			int perOffset = (int)LuaScriptMgr.GetNumber(L, 2);
			int totalCount = (int)LuaScriptMgr.GetNumber(L, 3);
			int showCount = (int)LuaScriptMgr.GetNumber(L, 4);
			Vector3[] o = MELVERIX.QCommon.GetAlignCenterPos_Vertical(pos, perOffset, totalCount, showCount);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int QuickJump(IntPtr L)
		{
			// An id truncated to int and a boolean are expected. The call pushes nothing, so any
			// result of the jump stays on the C# side.
			LuaScriptMgr.CheckArgsCount(L, 2);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			bool isJump = LuaScriptMgr.GetBoolean(L, 2);
			MELVERIX.QCommon.QuickJump(id, isJump);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int OpenFunctionUi(IntPtr L)
		{
			// The id is truncated to int, and nothing is pushed back to Lua.
			LuaScriptMgr.CheckArgsCount(L, 1);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			MELVERIX.QCommon.OpenFunctionUi(id);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CheckBuyType(IntPtr L)
		{
			// The id is truncated to int. No value is pushed, so a Lua caller gets no result from
			// this call.
			LuaScriptMgr.CheckArgsCount(L, 1);
			int id = (int)LuaScriptMgr.GetNumber(L, 1);
			MELVERIX.QCommon.CheckBuyType(id);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CheckCanBuyToken(IntPtr L)
		{
			// Takes no arguments and pushes the one boolean QCommon returns.
			LuaScriptMgr.CheckArgsCount(L, 0);
			bool canBuy = MELVERIX.QCommon.CheckCanBuyToken();
			LuaScriptMgr.Push(L, canBuy);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetIconSprite(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// Two three-argument shapes exist, and they differ only at position 2: an icon name
			// string or an icon id number. The string shape is tested first, so if an argument
			// satisfies both checks, the string overload of SetIconSprite is the one called.
			if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UISprite), typeof(string), typeof(string)))
			{
				UISprite sprite = (UISprite)LuaScriptMgr.GetLuaObject(L, 1);
				string iconName = LuaScriptMgr.GetString(L, 2);
				string atlasName = LuaScriptMgr.GetString(L, 3);
				MELVERIX.QCommon.SetIconSprite(sprite, iconName, atlasName);
				return 0;
			}
			else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UISprite), typeof(int), typeof(string)))
			{
				UISprite sprite = (UISprite)LuaScriptMgr.GetLuaObject(L, 1);
				// The numeric icon id is read directly with lua_tonumber and truncated to int.
				int iconId = (int)LuaDLL.lua_tonumber(L, 2);
				string atlasName = LuaScriptMgr.GetString(L, 3);
				MELVERIX.QCommon.SetIconSprite(sprite, iconId, atlasName);
				return 0;
			}
			else
			{
				// Any other argument count or type raises a Lua error.
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QCommon.SetIconSprite");
				return 0;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetQualitySprite(IntPtr L)
		{
			// Three arguments in order: the UISprite, the quality id truncated to int, and the
			// atlas name string.
			LuaScriptMgr.CheckArgsCount(L, 3);
			UISprite qlSprite = (UISprite)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite));
			int qlId = (int)LuaScriptMgr.GetNumber(L, 2);
			string atlasName = LuaScriptMgr.GetLuaString(L, 3);
			MELVERIX.QCommon.SetQualitySprite(qlSprite, qlId, atlasName);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetBorderSprite(IntPtr L)
		{
			// Same argument order and conversions as SetQualitySprite: sprite, id, atlas name. The
			// values are passed on to the border helper.
			LuaScriptMgr.CheckArgsCount(L, 3);
			UISprite boderSprite = (UISprite)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite));
			int boderlId = (int)LuaScriptMgr.GetNumber(L, 2);
			string atlasName = LuaScriptMgr.GetLuaString(L, 3);
			MELVERIX.QCommon.SetBorderSprite(boderSprite, boderlId, atlasName);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetCommonPetSprite(IntPtr L)
		{
			// A Transform, a PetCfg held as a C# object, and a boolean, all passed straight to
			// QCommon.
			LuaScriptMgr.CheckArgsCount(L, 3);
			Transform item = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
			MELVERIX.PetCfg petCfg = (MELVERIX.PetCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PetCfg));
			bool _isNeedButton = LuaScriptMgr.GetBoolean(L, 3);
			MELVERIX.QCommon.SetCommonPetSprite(item, petCfg, _isNeedButton);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetCommonItemSprite(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// The three-argument shape passes false for the final QCommon parameter. The
			// four-argument shape passes the boolean the script supplied.
			if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(MELVERIX.QGoodsIconParamStruct), typeof(int)))
			{
				Transform item = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
				MELVERIX.QGoodsIconParamStruct configData = (MELVERIX.QGoodsIconParamStruct)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.QGoodsIconParamStruct));
				int titleType = (int)LuaScriptMgr.GetNumber(L, 3);
				MELVERIX.QCommon.SetCommonItemSprite(item, configData, titleType, false);
			}
			else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(MELVERIX.QGoodsIconParamStruct), typeof(int), typeof(bool)))
			{
				Transform item = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
				MELVERIX.QGoodsIconParamStruct configData = (MELVERIX.QGoodsIconParamStruct)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.QGoodsIconParamStruct));
				int titleType = (int)LuaScriptMgr.GetNumber(L, 3);
				bool isNeedButton = LuaScriptMgr.GetBoolean(L, 4);
				MELVERIX.QCommon.SetCommonItemSprite(item, configData, titleType, isNeedButton);
			}
			// Both accepted shapes push nothing. An argument list that matches neither shape also
			// reaches this return, without calling QCommon and without raising a Lua error.
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int PopupCombatEffectiveness(IntPtr L)
		{
			// Takes no arguments and pushes nothing.
			LuaScriptMgr.CheckArgsCount(L, 0);
			MELVERIX.QCommon.PopupCombatEffectiveness();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CreateBuyGold(IntPtr L)
		{
			// Takes no arguments and pushes nothing. All of its effect happens inside QCommon.
			LuaScriptMgr.CheckArgsCount(L, 0);
			MELVERIX.QCommon.CreateBuyGold();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int ShowPetAtt(IntPtr L)
		{
			// A Transform and a PetCfg are expected, and nothing is returned to Lua.
			LuaScriptMgr.CheckArgsCount(L, 2);
			Transform item = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
			MELVERIX.PetCfg petCfg = (MELVERIX.PetCfg)LuaScriptMgr.GetNetObject(L, 2, typeof(MELVERIX.PetCfg));
			MELVERIX.QCommon.ShowPetAtt(item, petCfg);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int GetRandomPos(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The radius is truncated to int before use, so 2.5 becomes 2. The Vector3 QCommon
			// returns is pushed.
			Vector3 pos = LuaScriptMgr.GetVector3(L, 1);
			int radius = (int)LuaScriptMgr.GetNumber(L, 2);
			Vector3 o = MELVERIX.QCommon.GetRandomPos(pos, radius);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CreateBagFullTipsUI(IntPtr L)
		{
			// Takes no arguments and pushes nothing.
			LuaScriptMgr.CheckArgsCount(L, 0);
			MELVERIX.QCommon.CreateBagFullTipsUI();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CreateCommonPopupUI(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// The option and callback lists must be C# List objects, not Lua tables. The
			// three-argument shape fills the remaining QCommon parameters with null, 0, null and
			// false.
			if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Collections.Generic.List<string>), typeof(System.Collections.Generic.List<object>)))
			{
				string title = LuaScriptMgr.GetLuaString(L, 1);
				System.Collections.Generic.List<string> optionList = (System.Collections.Generic.List<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<string>));
				System.Collections.Generic.List<object> callBackList = (System.Collections.Generic.List<object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<object>));
				MELVERIX.QCommon.CreateCommonPopupUI(title, optionList, callBackList, null, 0, null, false);
				return 1;
			}
			else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Collections.Generic.List<string>), typeof(System.Collections.Generic.List<object>), typeof(bool)))
			{
				string title = LuaScriptMgr.GetLuaString(L, 1);
				System.Collections.Generic.List<string> optionList = (System.Collections.Generic.List<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<string>));
				System.Collections.Generic.List<object> callBackList = (System.Collections.Generic.List<object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<object>));
				bool _Isclose = LuaScriptMgr.GetBoolean(L, 4);
				MELVERIX.QCommon.CreateCommonPopupUI(title, optionList, callBackList, null, 0, null, _Isclose);
				return 1;
			}
			else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Collections.Generic.List<string>), typeof(System.Collections.Generic.List<object>), typeof(System.Collections.Generic.List<object>), typeof(bool)))
			{
				string title = LuaScriptMgr.GetLuaString(L, 1);
				System.Collections.Generic.List<string> optionList = (System.Collections.Generic.List<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<string>));
				System.Collections.Generic.List<object> callBackList = (System.Collections.Generic.List<object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<object>));
				System.Collections.Generic.List<object> cancelCallBackList = (System.Collections.Generic.List<object>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.List<object>));
				bool _Isclose = LuaScriptMgr.GetBoolean(L, 5);
				MELVERIX.QCommon.CreateCommonPopupUI(title, optionList, callBackList, cancelCallBackList, 0, null, _Isclose);
				return 1;
			}
			else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Collections.Generic.List<string>), typeof(System.Collections.Generic.List<object>), typeof(int), typeof(object)))
			{
				string title = LuaScriptMgr.GetLuaString(L, 1);
				System.Collections.Generic.List<string> optionList = (System.Collections.Generic.List<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<string>));
				System.Collections.Generic.List<object> callBackList = (System.Collections.Generic.List<object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<object>));
				int _TargetA = (int)LuaScriptMgr.GetNumber(L, 4);
				// GetVarObject accepts any Lua value at position 5, and it reaches QCommon as a
				// plain object beside the int read from position 4. This shape always passes false
				// as the closing flag.
				object _TargetB = LuaScriptMgr.GetVarObject(L, 5);
				MELVERIX.QCommon.CreateCommonPopupUI(title, optionList, callBackList, null, _TargetA, _TargetB, false);
				return 1;
			}
			else
			{
				// Any other shape raises a Lua error.
				LuaDLL.luaL_error(L, "invalid arguments to method: MELVERIX.QCommon.CreateCommonPopupUI");
				return 0;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CreateSignPopupUI(IntPtr L)
		{
			// Exactly five arguments in a fixed order: title, option list, priority list, type
			// list, callback list. Every list must be a C# List object, and nothing is pushed
			// back.
			LuaScriptMgr.CheckArgsCount(L, 5);
			string title = LuaScriptMgr.GetLuaString(L, 1);
			System.Collections.Generic.List<string> optionList = (System.Collections.Generic.List<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<string>));
			System.Collections.Generic.List<int> priorityList = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
			System.Collections.Generic.List<int> typeList = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.List<int>));
			System.Collections.Generic.List<object> callBackList = (System.Collections.Generic.List<object>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Generic.List<object>));
			MELVERIX.QCommon.CreateSignPopupUI(title, optionList, priorityList, typeList, callBackList);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int InputValidation(IntPtr L)
		{
			// The text, then a minimum and a maximum length, each truncated to int. The boolean
			// verdict from QCommon is pushed.
			LuaScriptMgr.CheckArgsCount(L, 3);
			string text = LuaScriptMgr.GetLuaString(L, 1);
			int minLen = (int)LuaScriptMgr.GetNumber(L, 2);
			int maxLen = (int)LuaScriptMgr.GetNumber(L, 3);
			bool o = MELVERIX.QCommon.InputValidation(text, minLen, maxLen);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterClickEvent(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// The callback must pass the LuaFunction check. The two-argument shape passes null as
			// the extra data, and the three-argument shape also requires a LuaTable at position 3,
			// which is passed as the data.
			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(LuaFunction)))
			{
				Transform widget = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				MELVERIX.QCommon.RegisterClickEvent(widget, callBack, null);
				return 0;
			}
			else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(LuaFunction), typeof(LuaTable)))
			{
				Transform widget = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				object wData = LuaScriptMgr.GetVarObject(L, 3);
				MELVERIX.QCommon.RegisterClickEvent(widget, callBack, wData);
				return 0;
			}
			// Any other argument shape falls through to here, registers nothing and raises no Lua
			// error. The Register wrappers below that test shapes this way end the same way.
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterOnDragEvent(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// Same two shapes as RegisterClickEvent, for drag events on a Transform, with null
			// data when no table is given.
			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(LuaFunction)))
			{
				Transform widget = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				MELVERIX.QCommon.RegisterOnDragEvent(widget, callBack, null);
				return 0;
			}
			else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(LuaFunction), typeof(LuaTable)))
			{
				Transform widget = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				object wData = LuaScriptMgr.GetVarObject(L, 3);
				MELVERIX.QCommon.RegisterOnDragEvent(widget, callBack, wData);
				return 0;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterOnChangeEvent(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// The widget must be a UISlider. Apart from that, this follows the same two-shape
			// pattern with an optional LuaTable of data.
			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UISlider), typeof(LuaFunction)))
			{
				UISlider widget = (UISlider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISlider));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				MELVERIX.QCommon.RegisterOnChangeEvent(widget, callBack, null);
				return 0;
			}
			else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UISlider), typeof(LuaFunction), typeof(LuaTable)))
			{
				UISlider widget = (UISlider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISlider));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				object wData = LuaScriptMgr.GetVarObject(L, 3);
				MELVERIX.QCommon.RegisterOnChangeEvent(widget, callBack, wData);
				return 0;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterUIGridOnReposition(IntPtr L)
		{
			// All three arguments are required. Positions 2 and 3 are read with GetVarObject
			// without a type test in this wrapper, so whatever Lua values sit there are passed on
			// as the callback and data.
			LuaScriptMgr.CheckArgsCount(L, 3);
			UIGrid widget = (UIGrid)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIGrid));
			object callBack = LuaScriptMgr.GetVarObject(L, 2);
			object wData = LuaScriptMgr.GetVarObject(L, 3);
			MELVERIX.QCommon.RegisterUIGridOnReposition(widget, callBack, wData);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterOnDragFinishedEvent(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// Uses the same UISlider two-shape pattern as RegisterOnChangeEvent, but registers a
			// drag-finished handler.
			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UISlider), typeof(LuaFunction)))
			{
				UISlider widget = (UISlider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISlider));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				MELVERIX.QCommon.RegisterOnDragFinishedEvent(widget, callBack, null);
				return 0;
			}
			else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UISlider), typeof(LuaFunction), typeof(LuaTable)))
			{
				UISlider widget = (UISlider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISlider));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				object wData = LuaScriptMgr.GetVarObject(L, 3);
				MELVERIX.QCommon.RegisterOnDragFinishedEvent(widget, callBack, wData);
				return 0;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterOnItemChangeEvent(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// The widget must be a QGridLoop, with the same optional LuaTable of data as the other
			// two-shape wrappers.
			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QGridLoop), typeof(LuaFunction)))
			{
				MELVERIX.QGridLoop widget = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObject(L, 1, typeof(MELVERIX.QGridLoop));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				MELVERIX.QCommon.RegisterOnItemChangeEvent(widget, callBack, null);
				return 0;
			}
			else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MELVERIX.QGridLoop), typeof(LuaFunction), typeof(LuaTable)))
			{
				MELVERIX.QGridLoop widget = (MELVERIX.QGridLoop)LuaScriptMgr.GetUnityObject(L, 1, typeof(MELVERIX.QGridLoop));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				object wData = LuaScriptMgr.GetVarObject(L, 3);
				MELVERIX.QCommon.RegisterOnItemChangeEvent(widget, callBack, wData);
				return 0;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterQGridLoopExEvent(IntPtr L)
		{
			// Four arguments, all required. The callback and two data values are passed through
			// untyped, in the order callBack, wData, gData.
			LuaScriptMgr.CheckArgsCount(L, 4);
			MELVERIX.QGridLoopEx widget = (MELVERIX.QGridLoopEx)LuaScriptMgr.GetUnityObject(L, 1, typeof(MELVERIX.QGridLoopEx));
			object callBack = LuaScriptMgr.GetVarObject(L, 2);
			object wData = LuaScriptMgr.GetVarObject(L, 3);
			object gData = LuaScriptMgr.GetVarObject(L, 4);
			MELVERIX.QCommon.RegisterQGridLoopExEvent(widget, callBack, wData, gData);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterOnFinish(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// The widget must be a UITweener, and it follows the same two-shape pattern.
			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UITweener), typeof(LuaFunction)))
			{
				UITweener widget = (UITweener)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITweener));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				MELVERIX.QCommon.RegisterOnFinish(widget, callBack, null);
				return 0;
			}
			else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UITweener), typeof(LuaFunction), typeof(LuaTable)))
			{
				UITweener widget = (UITweener)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITweener));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				object wData = LuaScriptMgr.GetVarObject(L, 3);
				MELVERIX.QCommon.RegisterOnFinish(widget, callBack, wData);
				return 0;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterToggleOnChange(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// The widget must be a UIToggle, and it follows the same two-shape pattern.
			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIToggle), typeof(LuaFunction)))
			{
				UIToggle widget = (UIToggle)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIToggle));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				MELVERIX.QCommon.RegisterToggleOnChange(widget, callBack, null);
				return 0;
			}
			else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIToggle), typeof(LuaFunction), typeof(LuaTable)))
			{
				UIToggle widget = (UIToggle)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIToggle));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				object wData = LuaScriptMgr.GetVarObject(L, 3);
				MELVERIX.QCommon.RegisterToggleOnChange(widget, callBack, wData);
				return 0;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterInputOnChange(IntPtr L)
		{
			int count = LuaDLL.lua_gettop(L);
			// The widget must be a UIInput, and it follows the same two-shape pattern.
			if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIInput), typeof(LuaFunction)))
			{
				UIInput widget = (UIInput)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIInput));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				MELVERIX.QCommon.RegisterInputOnChange(widget, callBack, null);
				return 0;
			}
			else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UIInput), typeof(LuaFunction), typeof(LuaTable)))
			{
				UIInput widget = (UIInput)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIInput));
				object callBack = LuaScriptMgr.GetVarObject(L, 2);
				object wData = LuaScriptMgr.GetVarObject(L, 3);
				MELVERIX.QCommon.RegisterInputOnChange(widget, callBack, wData);
				return 0;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterPressEvent(IntPtr L)
		{
			// Unlike the click wrapper, all three arguments are required here, and the callback
			// and data are not type-tested before they are passed on.
			LuaScriptMgr.CheckArgsCount(L, 3);
			Transform widget = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
			object callBack = LuaScriptMgr.GetVarObject(L, 2);
			object wData = LuaScriptMgr.GetVarObject(L, 3);
			MELVERIX.QCommon.RegisterPressEvent(widget, callBack, wData);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetProtoBufferPointer(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The Lua number is truncated to long and then wrapped as an IntPtr, so 4096.0 becomes
			// the pointer value 4096. Lua numbers are doubles, which hold integers exactly only up
			// to 2^53.
			IntPtr iPtr = (IntPtr)(long)LuaScriptMgr.GetNumber(L, 1);
			MELVERIX.QCommon.SetProtoBufferPointer(iPtr);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int StringToByte(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The string is converted by QCommon, and the resulting byte array is pushed as one
			// value through PushArray.
			string texts = LuaScriptMgr.GetLuaString(L, 1);
			byte[] o = MELVERIX.QCommon.StringToByte(texts);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SendSelfMessage(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The operate type is truncated to int, and the text key string is passed unchanged.
			int operateTypes = (int)LuaScriptMgr.GetNumber(L, 1);
			string textkey = LuaScriptMgr.GetLuaString(L, 2);
			MELVERIX.QCommon.SendSelfMessage(operateTypes, textkey);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int SetToggleActivateObject(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// Three arguments: the UIToggledObjects component, an index truncated to int, and the
			// GameObject passed with it.
			UIToggledObjects toggleActive = (UIToggledObjects)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIToggledObjects));
			int index = (int)LuaScriptMgr.GetNumber(L, 2);
			GameObject activeObject = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
			MELVERIX.QCommon.SetToggleActivateObject(toggleActive, index, activeObject);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterShowContentsEvent(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// The first argument must convert to a ChatBlock. The callback and data are passed
			// through untyped.
			ChatBlock block = (ChatBlock)LuaScriptMgr.GetUnityObject(L, 1, typeof(ChatBlock));
			object callBack = LuaScriptMgr.GetVarObject(L, 2);
			object wData = LuaScriptMgr.GetVarObject(L, 3);
			MELVERIX.QCommon.RegisterShowContentsEvent(block, callBack, wData);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterLinkClickEventForLabel(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// The label must be a UILabel. The callback and data at positions 2 and 3 are passed
			// without type checks.
			UILabel label = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
			object callBack = LuaScriptMgr.GetVarObject(L, 2);
			object wData = LuaScriptMgr.GetVarObject(L, 3);
			MELVERIX.QCommon.RegisterLinkClickEventForLabel(label, callBack, wData);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RemoveRegisterLinkClickEventForLabel(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Takes only the label, and it goes to QCommon's matching removal method for the
			// registration made by RegisterLinkClickEventForLabel.
			UILabel label = (UILabel)LuaScriptMgr.GetUnityObject(L, 1, typeof(UILabel));
			MELVERIX.QCommon.RemoveRegisterLinkClickEventForLabel(label);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CallBaseLuaFunction(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// Three arguments: a UI_Instance held as a C# object, the function name as a string,
			// and an index truncated to int. Nothing is pushed back.
			MELVERIX.QUIManager.UI_Instance mInstance = (MELVERIX.QUIManager.UI_Instance)LuaScriptMgr.GetNetObject(L, 1, typeof(MELVERIX.QUIManager.UI_Instance));
			string functionName = LuaScriptMgr.GetLuaString(L, 2);
			int index = (int)LuaScriptMgr.GetNumber(L, 3);
			MELVERIX.QCommon.CallBaseLuaFunction(mInstance, functionName, index);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CreatePersonalZoneUI(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The id is truncated to int, so a value beyond the int range cannot pass through
			// unchanged.
			int suid = (int)LuaScriptMgr.GetNumber(L, 1);
			MELVERIX.QCommon.CreatePersonalZoneUI(suid);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int RegisterUIScrollViewOnDragToBound(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// Three arguments are required: the UIScrollView, then the callback and data, both
			// passed untyped.
			UIScrollView widget = (UIScrollView)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIScrollView));
			object callBack = LuaScriptMgr.GetVarObject(L, 2);
			object wData = LuaScriptMgr.GetVarObject(L, 3);
			MELVERIX.QCommon.RegisterUIScrollViewOnDragToBound(widget, callBack, wData);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int CalculateMixedTextLength(IntPtr L)
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The text string is passed in, and the int length QCommon computes is pushed as a Lua
			// number.
			string text = LuaScriptMgr.GetLuaString(L, 1);
			int o = MELVERIX.QCommon.CalculateMixedTextLength(text);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int ShowToggleInCommonPopupUI(IntPtr L)
		{
			// Takes no arguments and pushes the one boolean QCommon returns.
			LuaScriptMgr.CheckArgsCount(L, 0);
			bool o = MELVERIX.QCommon.ShowToggleInCommonPopupUI();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
	}
}
