// Stand-in written from the program's callers: Monosyne.ContextMarshaller is used here but not held by this program.

namespace Monosyne
{
    public partial class ContextMarshaller
    {
        public static void MarshalAsync(dynamic game, global::System.Action cancel) { }
    }
}
