/*
 * Loads localized text from a language file and serves it through static lookups, most of them
 * exported to Lua. Init picks the file by country and storage mode and reads it whole into
 * langContent. A new thread then parses it into three tables: numbered entries grouped by table
 * name, string-keyed custom text and string-keyed cutscene text. When parsing ends the raw text is
 * dropped and CORE_GAME_INIT_DONE is sent. The lookups read the dictionaries without null checks,
 * so they rely on that parse having created them; the helpers below map game codes to
 * GetLangCustom keys.
 */
namespace MELVERIX
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Threading;
	using UnityEngine;
	using Object = UnityEngine.Object;

	[ExportToLua]
	public class QLanguage
	{
		private static Dictionary<string, string> LangCustom;
		private static Dictionary<string, string> LangCutscene;
		/// <summary>
		/// Outer key is a table name from the file header, inner key the numeric entry id.
		/// </summary>
		private static Dictionary<string, Dictionary<int, string>> LangConfig;

		/// <summary>
		/// Raw file text, held only between the read in InitConfigLang and the end of the parse,
		/// which sets it to null.
		/// </summary>
		private static string langContent = string.Empty;

		private static void InitCustomLang()
		{
		}

		private static string GetLangKeyWithTag(string key)
		{
			return "[key]" + key + "[/key]";
		}

		[ExportToLua]
		public static string GetLangCustom(string key)
		{
			string value;
			if (LangCustom.TryGetValue(key, out value))
			{
				return value;
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Looks up a custom string and spreads its characters apart; a missing key gives an empty
		/// string without spacing.
		/// </summary>
		[ExportToLua]
		public static string GetLangWithSpace(string key,int spaceCount = 1)
		{
			string value;
			if (!LangCustom.TryGetValue(key, out value))
			{
				value = string.Empty;
			}
			else
			{
				value = GetStrWithBlankSpace(value, spaceCount);
			}

			return value;

		}

		/// <summary>
		/// Puts spaceCount spaces between adjacent characters but not after the last, e.g. "abc"
		/// with 2 gives "a  b  c"; a spaceCount of zero or less returns the characters unchanged.
		/// </summary>
		static string GetStrWithBlankSpace(string str, int spaceCount)
		{
			string blankSpaces = string.Empty;
			for(int i = 0; i < spaceCount; ++i)
			{
				blankSpaces += " ";
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < str.Length; ++i)
			{
				sb.Append(str[i]);
				if (i < str.Length - 1)
					sb.Append(blankSpaces);
			}

			return sb.ToString();
		}

		/// <summary>
		/// When key names a numbered table, only that table is searched for id and a missing id
		/// yields an empty string with no fallback; otherwise key is looked up in the custom text
		/// and id is ignored.
		/// </summary>
		[ExportToLua]
		public static string GetLang(string key, int id)
		{
			Dictionary<int, string> dict;
			if (LangConfig.TryGetValue(key, out dict))
			{
				string value;
				if (dict.TryGetValue(id, out value))
				{
					return value;
				}
			}
			else
			{
				string value;
				if (LangCustom.TryGetValue(key, out value))
				{
					return value;
				}
			}

			return string.Empty;
		}

		public static string GetLangCutscene(string key)
		{
			string value;
			if (LangCutscene.TryGetValue(key, out value))
			{
				return value;
			}
			else
			{
				return string.Empty;
			}
		}

		public static void Init()
		{
			InitConfigLang();
		}

		public static void Destroy()
		{
		}

		/// <summary>
		/// Expects the first {...} to hold table names separated by single spaces, each name
		/// appearing later in the text in the same order to mark where its section starts. All
		/// names but the last become LangConfig tables; the sections before the second-to-last are
		/// read as numbered entries, the second-to-last feeds LangCustom and the last feeds
		/// LangCutscene.
		/// </summary>
		private static void StartInitConfigLangSync()
		{
			LangCustom = new Dictionary<string, string>();
			LangCutscene = new Dictionary<string, string>();
			LangConfig = new Dictionary<string, Dictionary<int, string>>();

			InitCustomLang();

			string langStr = langContent;

			int preIndex = langStr.IndexOf('{');
			int curIndex = langStr.IndexOf('}', preIndex);

			string[] curTableNames = langStr.Substring(preIndex + 1, curIndex - preIndex - 1).Split(' ');
			int[] curTableNamePos = new int[curTableNames.Length];

			preIndex = curIndex + 1;

			for (int i = 0; i < curTableNames.Length; ++i)
			{
				if (i < curTableNames.Length - 1)
				{
					LangConfig.Add(curTableNames[i], new Dictionary<int, string>(64));
				}

				// Searching from the previous position keeps the positions increasing as long as
				// the names appear in header order.
				curTableNamePos[i] = langStr.IndexOf(curTableNames[i], preIndex);

				preIndex = curTableNamePos[i];
			}

			for (int i = 0; i < curTableNames.Length - 2; ++i)
			{
				Dictionary<int, string> curDict = LangConfig[curTableNames[i]];

				preIndex = curTableNamePos[i];
				int nextIndex = curTableNamePos[i + 1];

				// The key is the text between '{' and ':', and the value skips one character after
				// ':' and one before '}'. Example: for {12:"Hello"} with '{' at 0, ':' at 3 and
				// '}' at 11, the key is "12" and the value starts at 5 with length 11-3-3 = 5,
				// giving Hello.
				while (preIndex < nextIndex)
				{
					preIndex = langStr.IndexOf('{', preIndex);
					curIndex = langStr.IndexOf('}', preIndex);

					int semicolonIndex = langStr.IndexOf(':', preIndex);

					// An entry whose closing '}' is at or past the next table's name ends this
					// section.
					if (curIndex >= nextIndex)
					{
						break;
					}

					string key = langStr.Substring(preIndex + 1, semicolonIndex - preIndex - 1);
					string value = langStr.Substring(semicolonIndex + 2, curIndex - semicolonIndex - 3);

					// int.Parse throws on a non-numeric key, and Dictionary.Add throws on a
					// repeated id within one table.
					curDict.Add(int.Parse(key), value);

					preIndex = curIndex + 1;
				}
			}

			// String-keyed sections run to the last ']' in the whole text rather than to the next
			// table's position.
			preIndex = curTableNamePos[curTableNames.Length - 2];
			int lastIndex = langStr.LastIndexOf(']');
			while (preIndex < lastIndex)
			{
				preIndex = langStr.IndexOf('{', preIndex);
				curIndex = langStr.IndexOf('}', preIndex);

				int semicolonIndex = langStr.IndexOf(':', preIndex);

				if (curIndex >= lastIndex)
				{
					break;
				}
				// Here the key also drops one character after '{' and one before ':'. Example:
				// {"Key":"Val"} with ':' at 6 and '}' at 12 gives key start 2, length 6-0-3 = 3,
				// "Key", and value start 8, length 12-6-3 = 3, "Val".
				string key = langStr.Substring(preIndex + 2, semicolonIndex - preIndex - 3);
				string value = langStr.Substring(semicolonIndex + 2, curIndex - semicolonIndex - 3);
				// Repeated keys keep the first value seen instead of throwing.
				if (!LangCustom.ContainsKey(key))
				{
					LangCustom.Add(key, value);
				}

				preIndex = curIndex + 1;
			}

			preIndex = curTableNamePos[curTableNames.Length - 1];
			lastIndex = langStr.LastIndexOf(']');
			while (preIndex < lastIndex)
			{
				preIndex = langStr.IndexOf('{', preIndex);
				curIndex = langStr.IndexOf('}', preIndex);

				int semicolonIndex = langStr.IndexOf(':', preIndex);

				if (curIndex >= lastIndex)
				{
					break;
				}

				string key = langStr.Substring(preIndex + 2, semicolonIndex - preIndex - 3);
				string value = langStr.Substring(semicolonIndex + 2, curIndex - semicolonIndex - 3);

				if (!LangCutscene.ContainsKey(key))
				{
					LangCutscene.Add(key, value);
				}

				preIndex = curIndex + 1;
			}

			// Dropping the raw text and forcing a collection releases the memory the whole file
			// held once the dictionaries are filled.
			langContent = null;

			GC.Collect();

			QDebug.Log(DEBUG_LEVEL.SYSTEM, "Finish Language Init", DEBUG_CATEGORY.CONFIG, true);

			// This timed event marks the end of language loading; it is only reached when the
			// parse finishes without throwing.
			QEventCenter.Instance.SendTimerEvent(QEventType.CORE_GAME_INIT_DONE, QGameManager.Need_Wait_Language, 0.01f, true);
		}

        /// <summary>
        /// ChinaPR uses the Language1 file and every other country type uses Language2.
        /// </summary>
        private static string ConfigPath(GameConfig.CountryType countryType)
        {
            string configFile = null;
            switch (countryType)
            {
                case GameConfig.CountryType.ChinaPR:
                    configFile = "Language1";
                    break;
                default:
                    configFile = "Language2";
                    break;
            }
            return configFile;
        }

		private static void InitConfigLang()
		{
            string configFile = ConfigPath(GameConfig.countryType);

			QDebug.Log(DEBUG_LEVEL.SYSTEM, "Start InitConfigLang", DEBUG_CATEGORY.CONFIG, false);

            // With UseABConfig the file is read from the persistent data folder under Language/,
            // otherwise from Config/ under streaming assets.
            if (GameConfig.UseABConfig)
            {
                StreamReader reader = File.OpenText(QResourceManager.PersistentPath + "Language/" + configFile + ".json");
                langContent = reader.ReadToEnd();
                reader.Close();
            }
            else
            {
                StreamReader reader = File.OpenText(Application.streamingAssetsPath + "/Config/" + configFile + ".json");
                langContent = reader.ReadToEnd();
                reader.Close();
            }

			// The file is read on the calling thread but parsed on a new one, so Init can return
			// before the dictionaries exist; readiness is signalled by the event sent at the end
			// of the parse.
			Thread initConfigTableThread = new Thread(() =>
			{
				StartInitConfigLangSync();
			});

			initConfigTableThread.Start();
		}

        /// <summary>
        /// min<1----小于一分钟
        /// 1=<min<=60----等待`%1`分钟
        /// min>60----大于一小时
        /// </summary>
        public static string GetServerWaitTime(int min)
        {
            string langStr;

            if (min < 1)
            {
                langStr = QLanguage.GetLangCustom("Login_Lineup_LessThanOneMin");//小于一分钟
            }
            else if (min <= 60)
            {
                // The WaitMin text carries a %1 placeholder replaced by the minute count, e.g. 30
                // puts "30" in place of %1.
                langStr = QLanguage.GetLangCustom("Login_Lineup_WaitMin").Replace("%1", min.ToString());//等待`%1`分钟
            }
            else
            {
                langStr = QLanguage.GetLangCustom("Login_Lineup_MoreThanOneHour");//大于一小时
            }

            return langStr;
        }

        /// <summary>
        /// 交易区出售物货币类型
        /// </summary>
        public static string GetSellCoinType(int type)
        {
            string s = string.Empty;

            // Only codes 3, 4, 5 and 17 have text; any other type returns an empty string.
            switch (type)
            {
                case 3://金币
                    s = QLanguage.GetLangCustom("Common_Gold");
                    break;
                case 4://蓝钻
                    s = QLanguage.GetLangCustom("Common_Blue_Diamond");
                    break;
                case 5://红钻
                    s = QLanguage.GetLangCustom("Common_Red_Diamond");
                    break;
                case 17://宠物晶石
                    s = QLanguage.GetLangCustom("Common_Pet_Soul");
                    break;
            }
            return s;
        }

        /// <summary>
        /// 获得(前缀+后缀)格式字符串
        /// 例如:(强化锤+50)
        /// </summary>
        public static string GetParenthesisLang(string prefix, string suffix)
        {
            string s = QLanguage.GetLangCustom("Trade_Sell_Info_Modify");
            // Replacements run in order, so a %2 inside prefix is also replaced by suffix.
            s = s.Replace("%1", prefix);
            s = s.Replace("%2", suffix);
            return s;
        }

        /// <summary>
        /// 获得属性类型
        /// </summary>
        public static string GetPropertyType(int type)
        {
            string s;

            // Ids 1 to 11, 41, 42 and 63 map to custom keys; any other id returns an empty string.
            switch (type)
            {
                case 1:
                    s = QLanguage.GetLangCustom("Common_Attack");//攻击力
                    break;
                case 3:
                    s = QLanguage.GetLangCustom("Common_HPValue");//生命值
                    break;
                case 2:
                    s = QLanguage.GetLangCustom("Common_Defence");//防御力
                    break;
                case 4:
                    s = QLanguage.GetLangCustom("Common_Speed");//速度
                    break;
                case 5:
                    s = QLanguage.GetLangCustom("Common_MZ");//命中
                    break;
                case 6:
                    s = QLanguage.GetLangCustom("Common_SB");//闪避
                    break;
                case 7:
                    s = QLanguage.GetLangCustom("Common_BJ");//暴击
                    break;
                case 8:
                    s = QLanguage.GetLangCustom("Common_RenXing");//韧性
                    break;
                case 9:
                    s = QLanguage.GetLangCustom("Common_GeDang");//格挡
                    break;
                case 10:
                    s = QLanguage.GetLangCustom("Common_PoJi");//破击
                    break;
                case 11:
                    s = QLanguage.GetLangCustom("Common_Bi_Sha");//必杀
                    break;
                case 41:
                    s = QLanguage.GetLangCustom("Common_GONGJIXUNENG");//攻击寿命
                    break;
                case 42:
                    s = QLanguage.GetLangCustom("Common_SHOUJIXUNENG");//受击寿命
                    break;
                case 63:
                    s = QLanguage.GetLangCustom("Common_ADDTIONAL");//附加属性
                    break;
                default:
                    s = string.Empty;
                    break;
            }

            return s;
        }

        /// <summary>
        /// 获得装备的部位
        /// </summary>
        public static string GetEquipmentType(int type)
        {
            string s = string.Empty;

            // Slot types 1 to 6 have text; other values return an empty string.
            switch (type)
            {
                case 1:
                    s = QLanguage.GetLangCustom("Common_Weapons");//武器
                    break;
                case 2:
                    s = QLanguage.GetLangCustom("Common_Clothes");//衣服
                    break;
                case 3:
                    s = QLanguage.GetLangCustom("Common_Shoess");//鞋
                    break;
                case 4:
                    s = QLanguage.GetLangCustom("Common_CSHI_PIN");//尺饰品
                    break;
                case 5:
                    s = QLanguage.GetLangCustom("Common_HU_WAN");//护腕
                    break;
                case 6:
                    s = QLanguage.GetLangCustom("Common_JIE_ZHI");//戒指
                    break;
            }

            return s;
        }

        /// <summary>
        /// 获得装备所属
        /// </summary>
        public static string GetEquipmentBelongTo(int type)
        {
            string s = string.Empty;

            // Type 0 maps to the general entry and 1 to 4 to the same profession keys
            // GetProfessionName uses.
            switch (type)
            {
                case 0:
                    s = QLanguage.GetLangCustom("Common_TONG_YONG");//通用
                    break;
                case 1:
                    s = QLanguage.GetLangCustom("Common_ZHAN_SHI");//战士
                    break;
                case 2:
                    s = QLanguage.GetLangCustom("Common_YOU_XIA");//游侠
                    break;
                case 3:
                    s = QLanguage.GetLangCustom("Common_GONG_SHOU");//弓手
                    break;
                case 4:
                    s = QLanguage.GetLangCustom("Common_FA_SHI");//法师
                    break;
            }

            return s;
        }

        public static string GetProfessionName(int type)
        {
            string s = string.Empty;

            // Only the last decimal digit picks the profession, e.g. 23 % 10 = 3; digits 0 and 5
            // to 9, and negative types whose remainder is negative, give an empty string.
            switch (type % 10)
            {
                case 1:
                    s = QLanguage.GetLangCustom("Common_ZHAN_SHI");//战士
                    break;
                case 2:
                    s = QLanguage.GetLangCustom("Common_YOU_XIA");//游侠
                    break;
                case 3:
                    s = QLanguage.GetLangCustom("Common_GONG_SHOU");//弓手
                    break;
                case 4:
                    s = QLanguage.GetLangCustom("Common_FA_SHI");//法师
                    break;
            }

            return s;
        }

        public static string GetProfessionUITitle(int type)
        {
            string s = string.Empty;

            // Same digit mapping and keys as GetProfessionName.
            switch (type % 10)
            {
                case 1:
                    s = QLanguage.GetLangCustom("Common_ZHAN_SHI");//战士
                    break;
                case 2:
                    s = QLanguage.GetLangCustom("Common_YOU_XIA");//游侠
                    break;
                case 3:
                    s = QLanguage.GetLangCustom("Common_GONG_SHOU");//弓手
                    break;
                case 4:
                    s = QLanguage.GetLangCustom("Common_FA_SHI");// 法师
                    break;
            }

            return s;
        }

        /// <summary>
        /// 获得装备精炼等级
        /// </summary>
        public static string GetEquipmentRefineQuality(int quality)
        {
            string s = string.Empty;

            // Only qualities 2 to 5 have text; others return an empty string.
            switch (quality)
            {
                case 2:
                    s = QLanguage.GetLangCustom("Common_CHU_JI");//初级
                    break;
                case 3:
                    s = QLanguage.GetLangCustom("Common_ZHONGJI");//中级
                    break;
                case 4:
                    s = QLanguage.GetLangCustom("Common_GAOJI");//高级
                    break;
                case 5:
                    s = QLanguage.GetLangCustom("Common_TE_JI");//特级
                    break;
            }

            return s;
        }

        /// <summary>
        /// 获得图腾属性归属
        /// </summary>
        public static string GetTotemAttributeOwner(int type)
        {
            string s = string.Empty;

            switch (type)
            {
                case 1:
                    s = QLanguage.GetLangCustom("Common_ZHUJIAO");//诸教
                    break;
                case 2:
                    s = QLanguage.GetLangCustom("Common_Pet");//宠物
                    break;
            }

            return s;
        }

        public static string GetPetQualityName(int qua)
        {
            string s = string.Empty;

            // Qualities 1 to 5 map to the D to S keys; anything else returns an empty string.
            switch (qua)
            {
                case 1:
                    s = QLanguage.GetLangCustom("Pet_Quality_D");//D级
                    break;
                case 2:
                    s = QLanguage.GetLangCustom("Pet_Quality_C");//C级
                    break;
                case 3:
                    s = QLanguage.GetLangCustom("Pet_Quality_B");//B级
                    break;
                case 4:
                    s = QLanguage.GetLangCustom("Pet_Quality_A");//A级
                    break;
                case 5:
                    s = QLanguage.GetLangCustom("Pet_Quality_S");//S级
                    break;
            }

            return s;
        }
    }
}
