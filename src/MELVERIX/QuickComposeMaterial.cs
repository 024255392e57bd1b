using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	/// <summary>
	/// 快速合成辅助结构
	/// </summary>
    public class QuickComposeMaterial
    {
    	/// <summary>
    	/// 1为装备，否则为道具。
    	/// </summary>
        public bool is_equip;
    	/// <summary>
    	/// 对于装备表示位置，对于道具表示
    	/// </summary>
        public int type = -1; // 对于装备表示位置，对于道具表示0
        /// <summary>
        /// 对于装备，表示部位（武器，铠甲，项链，戒指，头盔，鞋子，产品类型是对应部位）
        /// <para>对于道具表示CfgID</para>
        /// </summary>
        public int cfg_id = -1; //对于装备，表示部位（武器，铠甲，项链，戒指，头盔，鞋子，产品类型是对应部位）对于道具表示CfgID
    	/// <summary>
    	/// 1. 快速合成+轮回，表示需要arteface.idx的值
        /// <para>2. 别的情况，表示消耗的数量</para>
    	/// </summary>
        public int compose_num = -1; //1. 快速合成+轮回，表示需要arteface.idx的值。 2.别的情况，表示消耗的数量
        /// <summary>
        /// num and cost start at -1, which marks them as not yet filled in.
        /// </summary>
        public int num = -1; //拥有的数量
        public int cost = -1; //勾选后需要消耗的该种数量
    }
}
