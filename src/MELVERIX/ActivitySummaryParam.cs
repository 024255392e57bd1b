/*
 * Plain holder of public mutable fields, with no logic of its own.
 */
using MELVERIX;

namespace MELVERIX
{
    public class ActivitySummaryParam
    {
        public ActivitySummaryCfg Cfg;
        public bool isUnlock;
        public bool hasNewRemind;
        /// <summary>
        /// This and isRealOpen start true; other fields take type defaults.
        /// </summary>
        public bool hasLeftCount = true;
        public bool isRealOpen = true;
        public string desc;
        public string desc1;
        public int leftOpenTime;
    }
}
