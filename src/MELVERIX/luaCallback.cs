using UnityEngine;

namespace MELVERIX
{	
	/// <summary>
	/// Holds an opaque Lua function and the instance it is called on; this class never calls them.
	/// </summary>
	[ExportToLua]
    /// <summary>
    /// A LightWeight Class for calling lua function
    /// using _luaFunction and _luaInstance
    /// </summary>
    public class LuaCallback
    {
        public object luaInstance;
        public object luaFunction;

        public LuaCallback(object _luaFunction, object _luaInstance)
        {
            luaFunction = _luaFunction;
            luaInstance = _luaInstance;
        }
    }
}
