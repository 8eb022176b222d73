/*
 * Central model of the popup map: level items ordered by level number, the avatar, scroll settings
 * and progress. The constructor gives every level item a back-reference to this model, which their
 * neighbour, last-level and progress checks rely on. Scroll changes go through UpdateScrollOffset,
 * which stores the value and fires the base mediator's scroll notice. VisibleItems starts empty,
 * and Dispose clears it after disposing each level.
 */
using BRITEVEX.LevelMap.MapPopup.Presenter;
using BRITEVEX.LevelMap.Util;
using System;
using System.Collections.Generic;

namespace BRITEVEX.LevelMap.MapPopup.ViewModel
{
    public class LevelMapPopupViewModel : LevelMapPopupMediator
    {
        /// <summary>
        /// Empty has no scroll settings, so CurveModel can't be read from it.
        /// </summary>
        public static readonly LevelMapPopupViewModel Empty = new LevelMapPopupViewModel(null, Core.Utils.Array<LevelMapItemViewModelBase>.Empty, LevelMapAvatarViewModel.Empty, 0, 0, 0);

        public readonly LevelMapScrollConfig ScrollConfig;
        
        public readonly LevelMapItemViewModelBase[] LevelsModels;
        public readonly int ProgressLevel;
        public readonly int LastMapDisplayLevel;
        public readonly double FinishCoinsAmount;
        public readonly HashSet<LevelMapItemViewModelBase> VisibleItems;
        public readonly LevelMapAvatarViewModel AvatarModel;

        public bool IsAutoStatesEnabled;

        public LevelMapPopupViewModel(LevelMapScrollConfig scrollConfig, LevelMapItemViewModelBase[] levelsModels, LevelMapAvatarViewModel avatarModel, int progressLevel, int lastMapDisplayLevel, double finishCoinsAmount)
        {
            ScrollConfig = scrollConfig;
            LevelsModels = levelsModels;
            AvatarModel = avatarModel;
            ProgressLevel = progressLevel;
            LastMapDisplayLevel = lastMapDisplayLevel;
            FinishCoinsAmount = finishCoinsAmount;
            VisibleItems = new HashSet<LevelMapItemViewModelBase>();

            foreach (var levelModel in LevelsModels)
            {
                levelModel.PopupModel = this;
            }

            IsAutoStatesEnabled = false;
        }

        public SegmentedBezierCurve CurveModel => ScrollConfig.CurveModel;

        public int LevelsCount => LevelsModels.Length;

        public float ScrollOffset { get; private set; }

        /// <summary>
        /// The map is finished when progress equals the level count, e.g. progress 20 with 20
        /// levels.
        /// </summary>
        public bool IsFinishState => ProgressLevel == LevelsModels.Length;

        public void UpdateScrollOffset(float scrollOffset)
        {
            ScrollOffset = scrollOffset;
            FireScroll();
        }

        public LevelMapItemViewModelBase TryGetModelByLevel(int level)
        {
            // Levels are 1-based, so level 1 is index 0; any number outside 1..count gives null
            // instead of throwing.
            return level >= 1 && level <= LevelsModels.Length ? LevelsModels[level - 1] : null;
        }

        public void Dispose()
        {
            foreach (var levelModel in LevelsModels)
            {
                levelModel.Dispose();
            }

            VisibleItems.Clear();
        }
    }
}
