/*
 * Turns an activity row's packed OpenTime and OpenDay text into integer arrays, then drops the
 * source strings so only the parsed arrays remain. OpenTime holds ';'-separated "open,close" pairs
 * and OpenDay holds ';'-separated day numbers. Each pair or day keeps its position as its index in
 * the resulting arrays.
 */
using System;

namespace MELVERIX
{
    public class ActivityCfg:CfgBase
    {
        public short Icon;
        public short Type;
        public int SingleDetail1;
        public int SingleDetail2;
        public int SingleDetail3;
        public int TeamDetail1;
        public int TeamDetail2;
        public int TeamDetail3;
        public string OpenDay;
        public string OpenTime;
        public string UIShading;
        public short RefreshType;
        public short RefreshTime;
        public short Limit;
        public short UIType;

        public int[] listOpenTime;
        public int[] listCloseTime;
        public int[] listOpenDays;

        /// <summary>
        /// Run this once, after OpenTime and OpenDay are filled, because it sets both strings to
        /// null at the end.
        /// </summary>
        public override void ParseSelfClass()
        {
            string[] strs = OpenTime.Split(';');

            if (strs.Length > 0)
            {
                listOpenTime = new int[strs.Length];
                listCloseTime = new int[strs.Length];
                for(int i=0;i<strs.Length;i++)
                {
                    string[] str = strs[i].Split(',');
                    // An entry without exactly one comma is skipped and leaves 0 in both arrays at
                    // its index. TryParse also writes 0 when a number is unreadable. For example,
                    // "900,1800;bad" gives open [900,0] and close [1800,0].
                    if (str.Length == 2)
                    {
                        int.TryParse(str[0], out listOpenTime[i]);
                        int.TryParse(str[1], out listCloseTime[i]);
                    }
                }
            }
            else
            {
                listOpenTime = new int[0];
                listCloseTime = new int[0];
            }

            strs = OpenDay.Split(';');
            if (strs.Length > 0)
            {
                listOpenDays = new int[strs.Length];
                for (int i = 0; i < strs.Length; i++)
                {
                    int.TryParse(strs[i], out listOpenDays[i]);
                }
            }
            OpenTime = null;
            OpenDay = null;
        }
    }
}
