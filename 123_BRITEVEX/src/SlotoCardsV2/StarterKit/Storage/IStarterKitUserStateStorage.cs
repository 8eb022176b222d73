/*
 * Read-only access to the current starter kit user state model.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Storage
{
    internal interface IStarterKitUserStateStorage
    {
        StarterKitUserStateModel StarterKitUserState { get; }
    }
}
