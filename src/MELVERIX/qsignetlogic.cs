/*
 * Turns nine checkbox flags into signet filter criteria and applies them to signets, and also
 * sorts signets and writes their property lines for display. QSignetFilterOption.SetValues stores
 * the flags and marks the option enabled if any flag is set. Only in that case does it rebuild the
 * shared QSignetFilterParam. QSignetLogic.FilterElement reads that param to accept or reject each
 * SignetDto. SortFunc is a comparison for sorting signet lists, using config rows and a quality
 * score, and ShowStoneAttributeDesc writes up to three property lines into labels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
	/// <summary>
	/// 符文过滤选项
	/// </summary>
	public class QSignetFilterOption
	{
		/// <summary>
		/// 过滤选项数量
		/// </summary>
		public const int FilterOptNum = 9;

		/// <summary>
		/// 过滤参数
		/// </summary>
		public class QSignetFilterParam
		{
			/// <summary>
			/// 最低品质
			/// </summary>
			public int minQuality;
			/// <summary>
			/// 属性数量
			/// </summary>
			public List<int> props = new List<int>();
			/// <summary>
			/// 属性类型
			/// </summary>
			public List<int> types = new List<int>();

			/// <summary>
			/// 清除过滤参数
			/// </summary>
			public void Clear()
			{
				// Resetting both lists and the quality lets SetValues rebuild the param from
				// scratch; without it, props and types would pile up duplicate entries over
				// repeated calls.
				props.Clear();
				minQuality = 0;
				types.Clear();
			}
		}

		/// <summary>
		/// 符文过滤选项
		/// </summary>
		bool _enabled = false;
		/// <summary>
		/// One flag per checkbox, indexed 0 to 8: 0 to 2 pick property counts, 3 to 5 pick quality
		/// and 6 to 8 pick attribute type, as the properties below read them.
		/// </summary>
		bool[] flags = new bool[FilterOptNum];
		QSignetFilterParam _param = new QSignetFilterParam();

		#region property

		/// <summary>
		/// 用于过滤的1级属性符文
		/// </summary>
		bool AttrCnt1
		{
			// Every property reads false while the option is disabled, so after Clear() the stored
			// flags are kept but ignored.
			get { return _enabled && flags[0]; }
		}

		/// <summary>
		/// 用于过滤的2级属性符文
		/// </summary>
		bool AttrCnt2
		{
			get { return _enabled && flags[1]; }
		}

		/// <summary>
		/// 用于过滤的3级属性符文
		/// </summary>
		bool AttrCnt3
		{
			get { return _enabled && flags[2]; }
		}

		/// <summary>
		/// 用于过滤的1品属性符文
		/// </summary>
		bool AttrQlt1
		{
			get { return _enabled && flags[3]; }
		}

		/// <summary>
		/// 用于过滤的2品属性符文
		/// </summary>
		bool AttrQlt2
		{
			get { return _enabled && flags[4]; }
		}

		/// <summary>
		/// 用于过滤的3品属性符文
		/// </summary>
		bool AttrQlt3
		{
			get { return _enabled && flags[5]; }
		}

		/// <summary>
		/// 用于过滤的攻击属性符文
		/// </summary>
		bool AttrType1
		{
			get { return _enabled && flags[6]; }
		}

		/// <summary>
		/// 用于过滤的防御属性符文
		/// </summary>
		bool AttrType2
		{
			get { return _enabled && flags[7]; }
		}

		/// <summary>
		/// 用于过滤的生命属性符文
		/// </summary>
		bool AttrType3
		{
			get { return _enabled && flags[8]; }
		}

		#endregion

		/// <summary>
		/// 更新过滤参数
		/// </summary>
		void UpdateFilterParam()
		{
			// 1. 属性数量
			if (AttrCnt1)
			{
				// Count flags map in reverse: flag 0 accepts signets with 3 properties, flag 1
				// with 2 and flag 2 with 1. Several can be set, and any listed count passes.
				_param.props.Add(3);
			}
			if (AttrCnt2)
			{
				_param.props.Add(2);
			}
			if (AttrCnt3)
			{
				_param.props.Add(1);
			}
			// 2. 属性品质
			_param.minQuality = (int)QualityType.WHITE;
			// Quality starts at WHITE and each later set flag overwrites it, so only the last of
			// flags 3 to 5 that is set counts; with flags 3 and 5 both set, the minimum ends as
			// BLUE.
			if (AttrQlt1)
			{
				_param.minQuality = (int)QualityType.GLODEN;
			}
			if (AttrQlt2)
			{
				_param.minQuality = (int)QualityType.PURPLE;
			}
			if (AttrQlt3)
			{
				_param.minQuality = (int)QualityType.BLUE;
			}
			// 3. 属性类型
			if (AttrType1)
			{
				// Attribute 2 is attack, 3 defence and 1 life (SIGNETDESC_TITLE), the order of the
				// options' labels.
				_param.types.Add((int)ProtoBuf.SignetAttributeType.SIGNET_ATTRIBUTE_WIND);
			}
			if (AttrType2)
			{
				_param.types.Add((int)ProtoBuf.SignetAttributeType.SIGNET_ATTRIBUTE_EARTH);
			}
			if (AttrType3)
			{
				_param.types.Add((int)ProtoBuf.SignetAttributeType.SIGNET_ATTRIBUTE_HP);
			}
		}

		/// <summary>
		/// 是否启用
		/// </summary>
		public bool enabled {
			get {
				return _enabled;
			}
		}

		/// <summary>
		/// 获得过滤参数
		/// </summary>
		public QSignetFilterParam param {
			get {
				return _param;
			}
		}

		/// <summary>
		/// 获得符文过滤选项值
		/// </summary>
		public bool GetValue(int id)
		{
			// id must lie in 0 to 8 or the array index throws; the result is false whenever the
			// option is disabled.
			return _enabled && flags[id];
		}

		/// <summary>
		/// 清除符文过滤选项
		/// </summary>
		public void Clear()
		{
			// Only the enabled switch is reset. Flags and param are kept, but enabled, GetValue
			// and FilterElement all treat the option as off until SetValues runs again.
			_enabled = false;
		}

		/// <summary>
		/// 设置符文过滤选项
		/// </summary>
		public void SetValues(bool[] f)
		{
			_enabled = false;
			_param.Clear();
			for (int i = 0; i < FilterOptNum; ++i)
			{
				// f may be shorter than nine: missing entries count as false, and entries past the
				// ninth are ignored, so { true } sets only flag 0.
				flags[i] = (i < f.Length && f[i]);
				if (flags[i])
				{
					_enabled = true;
				}
			}
			// The param is rebuilt only when some flag is set; with all flags false it stays empty
			// after the Clear above.
			if (_enabled)
			{
				UpdateFilterParam();
			}
		}
	}

	/// <summary>
	/// 符文逻辑
	/// </summary>
	public class QSignetLogic
	{
		/// <summary>
		/// 标签数量
		/// </summary>
		public const int TabCount = 4;
		/// <summary>
		/// 符文属性数量
		/// </summary>
		public const int SignetAttrCount = 3;

		/// <summary>
		/// 过滤
		/// </summary>
		public static bool FilterElement(SignetDto dto, QSignetFilterOption opt)
		{
			// A null or disabled option lets every signet through.
			if (opt != null && opt.enabled)
			{
				// lvl is the number of properties, so a signet with none is rejected whenever
				// filtering is on.
				int lvl = dto.signet_property.Count;
				// 1. 是否为智能符文
				if (lvl < 1)
				{
					return false;
				}
				// 2. 属性数量
				if (opt.param.props.Count > 0)
				{
					// Example: props { 3, 1 } (flags 0 and 2) accepts a signet with 3 or 1
					// properties but rejects one with 2.
					if (!opt.param.props.Contains(lvl))
					{
						return false;
					}
				}
				// Quality is checked on the last property, while the type check below uses the
				// first property's attribute.
				SignetPropertyDto attr = dto.signet_property[lvl - 1];
				// 3. 属性品质
				if (attr.signetQuality < opt.param.minQuality)
				{
					return false;
				}
				// 4. 属性类型
				if (opt.param.types.Count > 0)
				{
					if (!opt.param.types.Contains(dto.signet_property[0].signetAttribute))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 计算符文属性值
		/// </summary>
		static int CalculateSignetAttr(SignetDto dto)
		{
			int attr = 0;
			if (dto.signet_property != null)
			{
				foreach (SignetPropertyDto item in dto.signet_property)
				{
					// Each property adds its quality minus one, except quality 5, which adds 5;
					// qualities 5 and 3 give 5 + 2 = 7. A null list scores 0.
					attr += item.signetQuality == 5 ? item.signetQuality : item.signetQuality - 1;
				}
			}
			return attr;
		}

		/// <summary>
		/// Writes one line per property into the first three labels, so labels must hold at least
		/// three entries. Each line is the attribute's title, then its description with %1 replaced
		/// by the value, coloured by quality. Slots without a property get empty text and keep
		/// their old colour.
		/// </summary>
		public static void ShowStoneAttributeDesc(UILabel[] labels, SignetDto dto)
		{
			int attr_cnt = dto.signet_property.Count;

			for (int i = 0; i < SignetAttrCount; ++i)
			{
				if (i < attr_cnt)
				{
					SignetPropertyDto prop = dto.signet_property[i];
					labels[i].text = QLanguage.GetLang(LangConfig.SIGNETDESC_TITLE, prop.signetAttribute) + " "
						+ QLanguage.GetLang(LangConfig.SIGNETDESC_DESC, prop.signetAttribute).Replace("%1", prop.signetValue.ToString());
					labels[i].color = QCommon.GetQualityColor(prop.signetQuality);
				}
				else
				{
					labels[i].text = string.Empty;
				}
			}
		}

		/// <summary>
		/// 排序
		/// </summary>
		public static int SortFunc(SignetDto sg1, SignetDto sg2)
		{
			// Comparison for sorting, where a negative result puts sg1 first. The order is: higher
			// main Type first, then saved before unsaved, then higher Load, then higher
			// CalculateSignetAttr score. Differences are returned directly, so Type 2 against 5
			// gives 3 and puts sg2 first.
			SignetMainCfg sgMainCfg1 = CfgManager.GetConfigById<SignetMainCfg>(sg1.cfgId, false);
			SignetMainCfg sgMainCfg2 = CfgManager.GetConfigById<SignetMainCfg>(sg2.cfgId, false);
			// 0. 主类型
			if (sgMainCfg1.Type != sgMainCfg2.Type)
			{
				return sgMainCfg2.Type - sgMainCfg1.Type;
			}
			// 1. 装备的优先显示
			if (sg1.save != sg2.save)
			{
				return sg1.save ? -1 : 1;
			}
			// 2. 等级
			if (sgMainCfg1.Load != sgMainCfg2.Load)
			{
				return sgMainCfg2.Load - sgMainCfg1.Load;
			}
			// 3. 属性
			int attr1 = CalculateSignetAttr(sg1);
			int attr2 = CalculateSignetAttr(sg2);
			return attr2 - attr1;
		}

		/// <summary>
		/// 判断符文是否是新获得的
		/// </summary>
		public static bool IsItemNew(int id)
		{
			// Reads the new-item id list for the MATERIAL bag slot; a null list means nothing
			// counts as new.
			List<int> list = QYBagData.Instance.NewGoodsIdList[(int)QBagType.MATERIAL];
			return list != null ? list.Contains(id) : false;
		}

		/// <summary>
		/// 召唤符文最大级数
		/// </summary>
		public const int MISC_ID_SIGNET_MAX_LEVEL = 650001;
	}
}
