// Stand-in for the maker's Bralavia.Logger library, which cannot be had: a levelled file logger
// with only the members the project calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace Bralavia.Logger
{
    /// <summary>
    /// Log levels; a more verbose level compares greater.
    /// </summary>
    public enum LevelsLog
    {
        Error,
        Warning,
        Message,
        Debug
    }

    /// <summary>
    /// Appends timestamped, levelled lines to "fileName.log" in the given folder.
    /// </summary>
    public class SimpleLogger
    {
        private readonly object _fileLock = new object();

        public string FileName { get; }

        public SimpleLogger(string fileName, string path)
        {
            Directory.CreateDirectory(path);
            FileName = Path.Combine(path, fileName + ".log");
            File.AppendAllText(FileName, string.Empty);
        }

        public void Write(string level, string message)
        {
            lock (_fileLock)
            {
                File.AppendAllText(FileName, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}{Environment.NewLine}");
            }
        }
    }

    /// <summary>
    /// Writes each line to every listener added, until Close.
    /// </summary>
    public static class Log
    {
        private static readonly List<SimpleLogger> Listeners = new List<SimpleLogger>();

        public static void AddListener(SimpleLogger listener, bool enable)
        {
            if (enable)
            {
                lock (Listeners)
                {
                    Listeners.Add(listener);
                }
            }
        }

        public static void Exception(Exception exception) => Write("EXCEPTION", exception.ToString());

        public static void Error(string message) => Write("ERROR", message);

        public static void Warning(string message) => Write("WARNING", message);

        public static void Message(string message) => Write("MESSAGE", message);

        public static void Close()
        {
            lock (Listeners)
            {
                Listeners.Clear();
            }
        }

        private static void Write(string level, string message)
        {
            SimpleLogger[] listeners;
            lock (Listeners)
            {
                listeners = Listeners.ToArray();
            }

            foreach (var listener in listeners)
            {
                listener.Write(level, message);
            }
        }
    }
}
