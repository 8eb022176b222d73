/*
 * Extends the win view model with a TaskCompletionSource<bool> handle, which is exposed to
 * whatever processes the message.
 */
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model
{
    public interface IClansTournamentsWinMessageViewModel : IClansTournamentsWinViewModel
    {
        TaskCompletionSource<bool> Handle { get; }
    }
}
