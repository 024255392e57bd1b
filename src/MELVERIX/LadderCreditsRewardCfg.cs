/*
 * Turns the semicolon-separated Credits text into integers in CreditsList, then drops the raw
 * string.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    /// <summary>
    /// 天梯积分奖励配置类
    /// </summary>
    public class LadderCreditsRewardCfg : CfgBase
    {
        public List<int> CreditsList = new List<int>();
        public int ItemId;
        public int ItemNum;
        public int Limit;

        public string Credits;

        public override void ParseSelfClass()
        {
            string[] sp = Credits.Split(';');
            if (sp != null)
            {
                for (int i = 0; i < sp.Length; i++)
                {
                    // Every piece must be an integer, so "100;300;500" yields [100, 300, 500], and
                    // a non-numeric piece makes int.Parse throw.
                    CreditsList.Add(int.Parse(sp[i]));
                }
            }

            // 解析完毕 置空参数字符串
            Credits = null;
        }
    }
}
