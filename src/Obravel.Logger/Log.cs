/*
 * Console logging with a global threshold: ShouldLog passes any level at or below Level.
 */
namespace Obravel.Logger;

public enum LogLevel { MinimumLogging }

public static class Log {
    public static LogLevel Level;
    public static bool ShouldLog(LogLevel level) => level <= Level;
    public static void i(string format, params object[] args) => Console.WriteLine(format, args);
}
