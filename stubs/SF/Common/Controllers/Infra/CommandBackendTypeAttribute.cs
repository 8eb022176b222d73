// Stand-in for the framework's controller backend marker (SF.Common.Controllers.Infra.CommandBackendTypeAttribute):
// which command backend a controller's commands go to (only kept: the stand-in controllers run their commands alike).
using System;

namespace SF.Common.Controllers.Infra
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CommandBackendTypeAttribute : Attribute
    {
        public CommandBackendTypeAttribute(string backendType)
        {
            BackendType = backendType;
        }

        public string BackendType { get; }
    }

    public static class CommandConstants
    {
        public const string IgnoreBackend = "IgnoreBackend";
    }
}
