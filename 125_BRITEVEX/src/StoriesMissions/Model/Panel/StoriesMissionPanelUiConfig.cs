/*
 * Immutable snapshot of everything the panel UI needs for one update. The constructor adjusts the
 * starting progress through ProgressCalculator and derives the list of progress steps and the
 * current step from the asset dictionary. Assets must not be null because its keys are read here.
 */
using System.Linq;
using BRITEVEX.StoriesMissions.Model.Assets;
using BRITEVEX.StoriesMissions.Model.Panel;
using BRITEVEX.StoriesMissions.Presenter;
using BRITEVEX.StoriesMissions.Utils;

namespace BRITEVEX.StoriesMissions.Model.Panel {
    public class StoriesMissionPanelUiConfig {
        public readonly int InitialProgress;
        public readonly int TargetProgress;
        public readonly int[] ProgressSteps;
        public readonly int InitialStep;
        public readonly PanelAssetModel Assets;
        public readonly bool IsActive;
        public readonly bool IsPostponed;
        public readonly int FlamesAmount;
        public readonly int ChapterIndex;
        
        public StoriesMissionPanelUiConfig(bool isActive, bool isPostponed, int initialProgress, int targetProgress,
            PanelAssetModel assets, int flamesAmount, int chapterIndex) {
            IsActive = isActive;
            IsPostponed = isPostponed;
            InitialProgress = ProgressCalculator.GetActualProgress(targetProgress, initialProgress);
            TargetProgress = targetProgress;
            Assets = assets;
            // Steps follow the enumeration order of the asset dictionary keys.
            ProgressSteps = Assets.ProgressAssets.Keys.ToArray();
            // The step is computed from the raw initialProgress argument, not from the adjusted
            // value stored in InitialProgress.
            InitialStep = ProgressCalculator.CalculateProgressStep(ProgressSteps, initialProgress);
            FlamesAmount = flamesAmount;
            ChapterIndex = chapterIndex;
        }
    }
}
