/*
 * Declares storage for win message view models. AddMessage puts one in, GetAndRemoveMessage takes
 * one out, and HasMessages reports whether any remain.
 */
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Storage
{
    public interface IClansTournamentsWinMessageStorage
    {
        void AddMessage(IClansTournamentsWinMessageViewModel model);

        IClansTournamentsWinMessageViewModel GetAndRemoveMessage();

        bool HasMessages { get; }
    }
}
