// Written from the program's callers: BRITEVEX.Jackpot.Extensions.JackpotRepository, the jackpots' data of the session: the feature,
// the jackpot games and pools (DataUpdated raised when they change), the winners' announcements, and the jackpot mini-games to
// restore (the one being restored and those waiting). Those who wait for the restore data go on once the data has come.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;

namespace BRITEVEX.Jackpot.Extensions
{
    public class JackpotRepository
    {
        private readonly TaskCompletionSource<bool> _restoreData = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public JackpotRepository(JackpotAnnouncementRepository announcements)
        {
            Announcements = announcements;
        }

        public JackpotFeature Feature { get; } = new JackpotFeature();

        public JackpotAnnouncementRepository Announcements { get; }

        public JackpotCollection Jackpots { get; private set; } = JackpotCollection.Empty;

        public JackpotGetMinigameResponse RestoreJackpotGame { get; set; }

        public Queue<JackpotGetMinigameResponse> RestoreQueue { get; } = new Queue<JackpotGetMinigameResponse>();

        public event Action<JackpotCollection> DataUpdated;

        /// <summary>The jackpots' data as the server sent it (with the jackpot mini-game to restore, if any).</summary>
        public void Update(JackpotCollection jackpots, JackpotGetMinigameResponse restoreGame = null)
        {
            Jackpots = jackpots ?? JackpotCollection.Empty;
            if (restoreGame != null)
                RestoreJackpotGame = restoreGame;
            _restoreData.TrySetResult(true);
            DataUpdated?.Invoke(Jackpots);
        }

        public Task WaitRestoreData() => _restoreData.Task;
    }
}
