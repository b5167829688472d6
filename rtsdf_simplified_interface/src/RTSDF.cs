// RTSDF C# interface

public struct RTSDF {
    /// <summary>
    /// A const is copied into callers at compile time; rebuild dependents after changing it.
    /// </summary>
    public const string VERSION = "1.1.5.0";
};
