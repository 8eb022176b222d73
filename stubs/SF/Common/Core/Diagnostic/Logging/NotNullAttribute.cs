// Stand-in written from the program's callers: SF.Common.Core.Diagnostic.Logging.NotNullAttribute is used here but not held by this program.

namespace SF.Common.Core.Diagnostic.Logging
{
    public partial class NotNullAttribute : global::System.Attribute
    {
    }
}
