using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's log. QGameManager.InitGame sets it from Ini.txt: IsOutputConsole writes to Unity's
/// console, IsOutputFile collects lines that FlushLog appends to logPath (a timer flushes once a
/// second), OutputLevel is the least severe level written and OutputFlags holds one bit for each
/// DEBUG_CATEGORY. Threads log too (config loading, the socket threads), so the file buffer is
/// locked.
/// </summary>
public static class QDebug
{
    public static bool IsOutputConsole = true;
    public static bool IsOutputFile = false;
    public static bool IsUseColor = false;
    public static DEBUG_LEVEL OutputLevel = DEBUG_LEVEL.TRACE;
    public static int OutputFlags = -1;
    public static string logPath;

    private static readonly StringBuilder fileBuffer = new StringBuilder();
    private static readonly object fileLock = new object();

    public static bool IsOutputCategory(DEBUG_CATEGORY category)
    {
        return (OutputFlags & (int)category) != 0;
    }

    public static void Log(string msg)
    {
        Log(DEBUG_LEVEL.LOG, msg, false);
    }

    public static void Log(string msg, bool withTime)
    {
        Log(DEBUG_LEVEL.LOG, msg, withTime);
    }

    public static void Log(DEBUG_LEVEL level, string msg)
    {
        Log(level, msg, false);
    }

    /// <summary>
    /// A message without a category is filtered by its level only.
    /// </summary>
    public static void Log(DEBUG_LEVEL level, string msg, bool withTime)
    {
        if (level > OutputLevel)
        {
            return;
        }
        Write(level, null, msg, withTime);
    }

    public static void Log(DEBUG_LEVEL level, string msg, DEBUG_CATEGORY category)
    {
        Log(level, msg, category, null, false);
    }

    public static void Log(DEBUG_LEVEL level, string msg, DEBUG_CATEGORY category, bool withTime)
    {
        Log(level, msg, category, null, withTime);
    }

    /// <summary>
    /// Errors and worse are written whatever their category; the rest only for categories set in
    /// OutputFlags.
    /// </summary>
    public static void Log(DEBUG_LEVEL level, string msg, DEBUG_CATEGORY category, UnityEngine.Object context, bool withTime)
    {
        if (level > OutputLevel || (level > DEBUG_LEVEL.ERROR && !IsOutputCategory(category)))
        {
            return;
        }
        Write(level, category.ToString(), msg, withTime);
    }

    public static void LogError(string msg)
    {
        Log(DEBUG_LEVEL.ERROR, msg, false);
    }

    /// <summary>
    /// Empties the log file at the start of a run.
    /// </summary>
    public static void ResetLog()
    {
        lock (fileLock)
        {
            fileBuffer.Length = 0;
            if (!string.IsNullOrEmpty(logPath))
            {
                File.WriteAllText(logPath, string.Empty);
            }
        }
    }

    /// <summary>
    /// Appends the collected lines to the log file.
    /// </summary>
    public static void FlushLog()
    {
        string text;
        lock (fileLock)
        {
            if (fileBuffer.Length == 0 || string.IsNullOrEmpty(logPath))
            {
                return;
            }
            text = fileBuffer.ToString();
            fileBuffer.Length = 0;
        }
        File.AppendAllText(logPath, text);
    }

    private static void Write(DEBUG_LEVEL level, string category, string msg, bool withTime)
    {
        StringBuilder sb = new StringBuilder();
        if (withTime)
        {
            sb.Append(DateTime.Now.ToString("HH:mm:ss.fff")).Append(' ');
        }
        sb.Append('[').Append(level.ToString()).Append(']');
        if (category != null)
        {
            sb.Append('[').Append(category).Append(']');
        }
        sb.Append(' ').Append(msg);
        string line = sb.ToString();

        if (IsOutputConsole)
        {
            string shown = line;
            if (IsUseColor)
            {
                shown = "<color=" + (level <= DEBUG_LEVEL.ERROR ? "red" : level <= DEBUG_LEVEL.WARNING ? "yellow" : "white") + ">" + line + "</color>";
            }
            if (level <= DEBUG_LEVEL.ERROR)
            {
                Debug.LogError(shown);
            }
            else if (level <= DEBUG_LEVEL.WARNING)
            {
                Debug.LogWarning(shown);
            }
            else
            {
                Debug.Log(shown);
            }
        }

        if (IsOutputFile)
        {
            lock (fileLock)
            {
                fileBuffer.Append(line).Append('\n');
            }
        }
    }
}
