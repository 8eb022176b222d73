// Stand-in written from the program's callers: BRITEVEX.Shared.InApp.Providers.IInAppContentProcessingCommand is used here but not held by this program.

namespace BRITEVEX.Shared.InApp.Providers
{
    public partial interface IInAppContentProcessingCommand
    {
    }
}
