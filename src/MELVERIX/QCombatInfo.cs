/*
 * Holds the most recent combat's type, server data, description config, wave count, join type and
 * opponent name as one mutable record.
 */
using ProtoBuf;

namespace MELVERIX
{
    public class QCombatInfo
    {
        private CombatDescCfg _combatCfg;
        
        public CombatType combatType;
        
        public CombatDto combatDto;
        
        public CombatDescCfg combatCfg
        {
            get
            {
                return _combatCfg;
            }
            set
            {
                _combatCfg = value;
                // Recomputed on every assignment of the config, so the flag tracks the config set
                // last unless it is written directly afterwards.
                isAlwaysShowCountdown = CfgManager.IsAlwaysShowCountdown(_combatCfg);
            }
        }
        
        public short waveCount;

        public JoinCombatType joinCombatType;

        public bool isAlwaysShowCountdown;

        public string OpponentName;

    };
}
