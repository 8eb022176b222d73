/*
 * Keeps win-popup view models in a first-in, first-out queue that several threads can add to and
 * take from. GetAndRemoveMessage returns the oldest model, or null with an error logged when the
 * queue is empty, so callers check HasMessages first.
 */
using System.Collections.Concurrent;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Storage
{
  public class ClansTournamentsWinMessageStorage : IClansTournamentsWinMessageStorage
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof (ClansTournamentsWinMessageStorage));
    private readonly ConcurrentQueue<IClansTournamentsWinMessageViewModel> _viewMessagesModel = new ConcurrentQueue<IClansTournamentsWinMessageViewModel>();

    public void AddMessage(IClansTournamentsWinMessageViewModel model) => this._viewMessagesModel.Enqueue(model);

    public IClansTournamentsWinMessageViewModel GetAndRemoveMessage()
    {
      IClansTournamentsWinMessageViewModel result;
      if (!this._viewMessagesModel.TryDequeue(out result))
        ClansTournamentsWinMessageStorage.Log.Error("Can't get or remove message");
      return result;
    }

    public bool HasMessages => !this._viewMessagesModel.IsEmpty;
  }
}
