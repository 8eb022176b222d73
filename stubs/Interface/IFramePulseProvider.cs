// Stand-in written from the program's callers: Interface.IFramePulseProvider is used here but not held by this program.

namespace Interface
{
    public partial interface IFramePulseProvider
    {
    }
}
