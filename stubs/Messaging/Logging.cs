// Stand-in for the messaging library's log category.
using SF.Common.Logging;

namespace Messaging
{
    internal static class Logging
    {
        public const LogCategory Category = LogCategory.Api;
    }
}
