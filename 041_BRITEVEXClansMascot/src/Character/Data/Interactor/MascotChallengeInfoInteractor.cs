/*
 * Gives access to the challenge model of the context's clan and relays storage updates that
 * concern that clan. The constructor subscribes to the storage event and Dispose unsubscribes.
 * Without Dispose, the storage keeps this instance reachable through its handler.
 */
using System;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Common.Storage;

namespace BRITEVEX.ClansMascot.Character.Data.Interactor
{
    internal class MascotChallengeInfoInteractor : IMascotChallengeInfoInteractor, IDisposable
    {
        #region Fields

        private readonly IMascotChallengeStorage _challengeStorage;
        private readonly IClansMascotCharacterContext _mascotContext;

        #endregion

        #region Events

        /// <summary>
        /// Starting with an empty delegate lets Invoke be called without a null check, even when
        /// nobody has subscribed.
        /// </summary>
        public event Action ModelUpdated = () => { };

        #endregion

        #region Constructors

        public MascotChallengeInfoInteractor(IMascotChallengeStorage challengeStorage, IClansMascotCharacterContext mascotContext)
        {
            _challengeStorage = challengeStorage;
            _mascotContext = mascotContext;

            _challengeStorage.ModelUpdated += OnModelUpdated;
        }

        #endregion

        #region Methods

        public ChallengeFullModel GetMascotChallengeData()
        {
            return _challengeStorage.GetMascotChallengeModel(_mascotContext.ClanId);
        }

        private void OnModelUpdated(string clanId)
        {
            // Updates for other clans are dropped; only an exact, case-sensitive match of the clan
            // id raises ModelUpdated.
            if (_mascotContext.ClanId == clanId)
            {
                ModelUpdated.Invoke();
            }
        }

        public void Dispose()
        {
            _challengeStorage.ModelUpdated -= OnModelUpdated;
        }

        #endregion
    }
}
