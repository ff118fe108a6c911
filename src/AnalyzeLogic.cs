using UnityEngine;

/// <summary>
/// The analytics entry point GA_Ctrl reports through. Each event is written to the log.
/// </summary>
public static class AnalyzeLogic
{
    public static void LogEvent(string category, string action, string label)
    {
        Debug.Log("AnalyzeLogic " + category + " " + action + " " + label);
    }
}
