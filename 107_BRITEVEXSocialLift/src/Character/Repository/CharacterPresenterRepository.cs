/*
 * Stores the character presenters of one session, keyed by user id. The local user's id is
 * captured from the game session at construction, so TryGetOwn can find the player's own
 * presenter. Add replaces any existing entry and raises Added every time. Clear and Dispose only
 * empty the map and do not dispose the presenters.
 */
using Monosyne;
using Monosyne.Dev;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SocialLift.Character.Presenter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.SocialLift.Character.Repository
{
	public class CharacterPresenterRepository : ICharacterPresenterRepository
    {
        public event Action Added = () => { };

        private readonly string _ownUserId;
		private readonly Dictionary<string, ICharacterPresenter> _characterPresenters = new Dictionary<string, ICharacterPresenter>();

		public CharacterPresenterRepository(IGameSession gameSession)
		{
			_ownUserId = gameSession.UserId;
        }

		public ICharacterPresenter Get(string userId)
		{
			// Throws KeyNotFoundException for an unknown id; use TryGet when the user may be
			// absent.
			return _characterPresenters[userId];
		}

		public bool TryGet(string userId, out ICharacterPresenter presenter)
		{
			return _characterPresenters.TryGetValue(userId, out presenter);
		}

        public bool TryGetOwn(out ICharacterPresenter presenter)
        {
            return _characterPresenters.TryGetValue(_ownUserId, out presenter);
        }

        public void Add(string userId, ICharacterPresenter characterPresenter)
		{
			// Indexer assignment replaces the presenter for a duplicate id without error, and
			// Added is raised for new and replaced entries alike.
			_characterPresenters[userId] = characterPresenter;
            Added();
		}

		public void Remove(string userId)
		{
			if (IsExist(userId))
            {
                _characterPresenters.Remove(userId);
            }
		}

        /// <summary>
        /// Copies the values to a new array on each read, so callers can iterate while the map
        /// changes.
        /// </summary>
        public ICharacterPresenter[] All => _characterPresenters.Values.ToArray();

        public bool IsExist(string userId)
		{
			return _characterPresenters.ContainsKey(userId);
		}

		public void Clear()
		{
			_characterPresenters.Clear();
            Log.Info($"{nameof(CharacterPresenterRepository)} was cleared.");
		}

        public void Dispose()
        {
            Clear();
        }
    }
}
