/*
 * Gathers the ids, paths, sound names and timings shared by the free-spins competition feature.
 * FsCompetitionFeatureSet uses the feature id and the scatter tally path, and
 * FsCompetitionModeIdConverter uses the alternate-mode shift.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.FsCompetition
{
    public class FsCompetitionFeatureConstants
    {
        public const string UpdateUiColorSetId = "UpdateUiColorSetId";
        public const string UpdateWinAmountSetId = "UpdateWinAmountSetId";
        public const string CompetitionFeatureId = "CompetitionFeature";
        /// <summary>
        /// Each template that holds {0} takes one argument through string.Format.
        /// </summary>
        public const string FreeSpinsUITemplateId = "slot_ui_{0}";
        public const string KingdomMarkTemplateId = "kingdom_{0}";
        public const string KingdomMarkStateTemplateId = "kingdomState_{0}";
        public const string TxtPointsId = "txt_points";
        public const string TxtWinGoldId = "txt_win_gold";
        public const string RedStateId = "red";
        public const string GoldStateId = "gold";
        public const string ScatterTallyPath = "slot/popups/scatterTally/scene.object";
        public const string StickyFeatureHolder = "holder_feature_{0}";
        public const string AllGameFieldsBecameActiveSound = "emotion_fs";
        public const string FreeSpinsWinSoundEvent = "FreeSpinsUpSpundEvent";
        public const string FreeSpinsLossSoundEvent = "FreeSpinsDownSpundEvent";
        public const int CompetitionCountDuration = 1000;
        public const int ScatterTallyDelay = 250;
        public const int CompetitionIconId = 17;
        public const int CompetitionMultipliersCollectionFeatureId = 0;
        /// <summary>
        /// Subtracted from every digit of an alternate-mode free-spin mode id, so digit 5 becomes
        /// game field 1.
        /// </summary>
        public const int AlternateModeIdShift = 4;
        public const string TxtMultiplersTemplateId = "txt_multiplier{0}";
        public const string AlternateKingdomMarkTemplateId = "monsterState_{0}";
        public const string AlternateObligatoryKingdomMark = "monster_icons";
        public const string AlternateKingdomMark = "monsters";
        public const string AlternateAllGameFieldsBecameActiveSound = "emotion_fsMonstruos";
        public const int NumberOfWinFreeSpinsSounds = 2;
    }
}
