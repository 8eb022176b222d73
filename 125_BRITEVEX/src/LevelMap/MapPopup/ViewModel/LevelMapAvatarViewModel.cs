/*
 * Holds the avatar's image URL, its location on the scroll and the level it stands on; the
 * previous and next levels are read through that level.
 */
using System;

namespace BRITEVEX.LevelMap.MapPopup.ViewModel
{
    public class LevelMapAvatarViewModel
    {
        /// <summary>
        /// Empty has no level, so PrevLevel and NextLevel can't be read from it.
        /// </summary>
        public static readonly LevelMapAvatarViewModel Empty = new LevelMapAvatarViewModel(string.Empty, null);

        public float Location;
        public readonly string AvatarUrl;

        private LevelMapItemViewModelBase _currentLevel;

        public LevelMapAvatarViewModel(string avatarUrl, LevelMapItemViewModelBase currentLevel)
        {
            AvatarUrl = avatarUrl;
            _currentLevel = currentLevel;
        }

        public LevelMapItemViewModelBase PrevLevel => _currentLevel.PrevLevel;
        public LevelMapItemViewModelBase CurrentLevel => _currentLevel;
        public LevelMapItemViewModelBase NextLevel => _currentLevel.NextLevel;
        
        public void SetCurrentLevel(LevelMapItemViewModelBase currentLevel)
        {
            // Null is refused with an exception, so a set level is never replaced by null.
            _currentLevel = currentLevel ?? throw new ArgumentException($"Avatar's current level value can't be NULL. Previous level = {_currentLevel.Level}");
        }
    }
}
