/*
 * Base row type with an Id, a parsed flag and an overridable parse hook.
 */
using UnityEngine;

namespace MELVERIX{
    public class CfgBase{
        public int Id;
        public bool HasParsed;
        public virtual void ParseSelfClass(){

        }
    }
}
