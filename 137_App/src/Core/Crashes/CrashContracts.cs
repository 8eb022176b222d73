using System;
using System.IO;
using System.Threading.Tasks;

namespace Core.Crashes
{
    /// <summary>How a collected crash was handled.</summary>
    public enum HandledType
    {
        Unhandled,
        Handled,
        GameRestart,
        Custom
    }

    /// <summary>The thread a crash happened on.</summary>
    public enum HandledThreadType
    {
        Unknown,
        Main,
        Game,
        Background
    }

    /// <summary>Raises the exceptions that code reports without throwing them.</summary>
    public interface IExceptionReporter
    {
        event Action<Exception> ExceptionReporting;

        void ReportException(Exception e);
    }

    /// <summary>
    /// The folder crash files are kept in. File names are given without the folder; GetFileNames
    /// returns the names that match a pattern without their extension, which is the crash id.
    /// </summary>
    public interface IPlatformStorage
    {
        Stream OpenWrite(string fileName);
        Stream OpenRead(string fileName);
        bool Exists(string fileName);
        void Delete(string fileName);
        string[] GetFileNames(string pattern);
    }

    /// <summary>Writes a description of the platform for a crash report.</summary>
    public interface IPlatformInfoWriter
    {
        void Write(TextWriter writer);
    }

    /// <summary>Sends a crash report; returns false when it could not be sent.</summary>
    public interface ICrashSender
    {
        void Configure(CrashCollector collector);
        Task<bool> Send(string stackTrace, string description, string userId);
    }
}
