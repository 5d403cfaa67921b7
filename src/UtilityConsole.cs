/*
 * Logging helpers that all write to standard output, so warnings and exceptions print exactly like
 * plain messages.
 */
using System;

namespace Utility
{
    internal static class Console
    {
        public static void Log(string message)
        {
            // Fully qualified because this class is itself named Console.
            System.Console.WriteLine(message);
        }

        public static void LogWarning(string message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            System.Console.WriteLine(exception);
        }
    }
}
