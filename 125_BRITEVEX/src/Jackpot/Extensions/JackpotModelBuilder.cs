/*
 * Turns a jackpot winner DTO into a display model by resolving a name, the game name, an avatar
 * and a deferred avatar loader. It returns null when no name or game name can be found, so callers
 * must handle a missing winner. The builder owns the standalone avatar provider and disposes it
 * with itself.
 */
using System;
using Monosyne.Sprite;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Social.Avatar;

namespace BRITEVEX.Jackpot.Extensions
{
    public class JackpotModelBuilder : IDisposable
    {
        public delegate JackpotModelBuilder Factory(IGamesRepository gamesRepository);

        private readonly ISocialUserAvatarProvider _userAvatarProvider;
        private readonly IGameSession _gameSession;
        private readonly IGamesProvider _gamesProvider;
        private readonly IGamesRepository _gamesRepository;
        private readonly JackpotStandaloneAvatarProvider _standaloneAvatarProvider;

        /// <summary>
        /// Prefixes for generated display names of winners who have no social id; the index is the
        /// user id modulo the array length.
        /// </summary>
        private static readonly string[] StandaloneNames = { "Lucky", "Winner", "Spinner", "Sloto" };

        public JackpotModelBuilder(IGamesRepository gamesRepository, ISocialUserAvatarProvider userAvatarProvider, IGameSession gameSession, IGamesProvider gamesProvider, JackpotStandaloneAvatarProvider standaloneAvatarProvider)
        {
            _userAvatarProvider = userAvatarProvider;
            _gameSession = gameSession;
            _gamesProvider = gamesProvider;
            _gamesRepository = gamesRepository;
            _standaloneAvatarProvider = standaloneAvatarProvider;
        }

        public JackpotWinnerModel BuildWinner(JackpotWinnerDto dto, JackpotKind jackpotKind)
        {
            if (dto == null)
                return null;

            string fullName = null;
            // The last name is cut to its first letter, so "Ann" and "Lee" give "Ann L".
            if (!string.IsNullOrEmpty(dto.first_name))
                fullName = dto.first_name + (string.IsNullOrWhiteSpace(dto.last_name) ? string.Empty : " " + dto.last_name[0]);

            Func<SpriteFrameSheet> loading = null;
            // For winners without a social id and with a numeric user id, a name is generated:
            // user id 123457 gives StandaloneNames[123457 % 4] = "Winner", plus 123457 % 10000 =
            // 3457, so "Winner3457".
            if (string.IsNullOrEmpty(dto.user_sn_id) && long.TryParse(dto.user_id, out long userId))
            {
                if (string.IsNullOrWhiteSpace(fullName))
                    fullName = StandaloneNames[userId % StandaloneNames.Length] + userId % 10000;
            }

            if (string.IsNullOrWhiteSpace(fullName))
                return null;

            // Prefers the provider's current repository and falls back to the one passed to the
            // factory when that is null.
            GameModel game = (_gamesProvider.GamesRepository ?? _gamesRepository).GetById(dto.machine_id);
            string gameName;
            if (game?.Name != null)
                gameName = game.Name;
            else
                return null;

            string picture = string.IsNullOrEmpty(dto.user_sn_id)
                ? string.Empty
                : _userAvatarProvider.GetSocialUserAvatar(dto.user_sn_id);

            // The loader is set for any numeric user id, with or without a social id; 123457 picks
            // avatar 123457 % 10 = 7.
            if (long.TryParse(dto.user_id, out userId))
            {
                loading = () => _standaloneAvatarProvider.LoadAvatar((int)(userId % 10));
            }

            // The flag marks the winner as the current user when the DTO's user id equals the
            // session's user id.
            return new JackpotWinnerModel(dto, picture, fullName, gameName, dto.user_id == _gameSession.UserId, jackpotKind, loading);
        }

        public void Dispose() => _standaloneAvatarProvider.Dispose();
    }
}
