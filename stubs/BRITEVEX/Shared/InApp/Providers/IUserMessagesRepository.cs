// Stand-in written from the program's callers: BRITEVEX.Shared.InApp.Providers.IUserMessagesRepository is used here but not held by this program.

namespace BRITEVEX.Shared.InApp.Providers
{
    public partial interface IUserMessagesRepository
    {
        dynamic InApps { get; set; }
    }
}
