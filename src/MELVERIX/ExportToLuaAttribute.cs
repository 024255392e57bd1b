using System;

/// <summary>
/// Which kind of export a member asks for; Default lets the wrap generator decide from the member itself.
/// </summary>
public enum ExportToLuaType
{
    Default = 0,
    Method = 1,
    Readonly = 2,
}

/// <summary>
/// The project's marker for the classes and members that the Lua wraps in src/LuaInterface export.
/// It changes nothing at run time; the wraps are written from the members that carry it.
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
public class ExportToLuaAttribute : Attribute
{
    public ExportToLuaType Type { get; set; }

    /// <summary>
    /// The parameter type names of the exported overload, when a method has several.
    /// </summary>
    public string[] ParamType { get; set; }
}
