/// <summary>
/// The game's log: each level goes to the engine's Debug log. A message with arguments is a format
/// string.
/// </summary>
public static class ArchLogger
{
    /// <summary>
    /// A null message prints as "null". Only a non-empty argument list makes the text a format
    /// string, so a plain message containing braces is printed unchanged; ("{0} / {1}", "a", "b")
    /// gives "a / b".
    /// </summary>
    private static string Format(object message, object[] args)
    {
        string text = message == null ? "null" : message.ToString();
        return args != null && args.Length > 0 ? string.Format(text, args) : text;
    }

    public static void Log(object message, params object[] args)
    {
        UnityEngine.Debug.Log(Format(message, args));
    }

    /// <summary>
    /// Same output and level as Log.
    /// </summary>
    public static void Debug(object message, params object[] args)
    {
        UnityEngine.Debug.Log(Format(message, args));
    }

    public static void DebugHighlight(object message, params object[] args)
    {
        // The "** " prefix marks the line apart from ordinary Log output at the same level.
        UnityEngine.Debug.Log("** " + Format(message, args));
    }

    public static void Warning(object message, params object[] args)
    {
        UnityEngine.Debug.LogWarning(Format(message, args));
    }

    public static void Error(object message, params object[] args)
    {
        UnityEngine.Debug.LogError(Format(message, args));
    }

    /// <summary>
    /// Gives the "[Class.Method] message" prefix that other callers write by hand.
    /// </summary>
    public static void LogTrace(string className, string methodName, string message)
    {
        UnityEngine.Debug.Log("[" + className + "." + methodName + "] " + message);
    }
}
