// Stand-in written from the program's callers: BRITEVEX.AnimationBuilder.Contracts.ActionFactories.JackpotPickBonusGameActionBuilder is used here but not held by this program.

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public partial class JackpotPickBonusGameActionBuilder
    {
        public JackpotPickBonusGameActionBuilder() { }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildClickResponseAnimation(global::BRITEVEX.JackpotPickBonus.BonusGameContainer.Models.JackpotPickBonusGameClickModel dto, global::BRITEVEX.AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildDimmedItemsAnimation(global::BRITEVEX.AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer, global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.JackpotPickBonus.BonusGameContainer.Models.JackpotPickBonusItemData> dtoAllItems) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildFinalDialogue(global::BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder builder, global::BRITEVEX.JackpotPickBonus.BonusGameContainer.Models.JackpotPickBonusGameClickModel dto, global::BRITEVEX.AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer, global::BRITEVEX.JackpotPickBonus.BonusGameContainer.Models.JackpotPickBonusItemData item) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildIntroAnimation(global::BRITEVEX.AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer, global::BRITEVEX.JackpotPickBonus.BonusGameContainer.Models.JackpotPickBonusGameStartModel dto) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildJackpotWinPopup(global::BRITEVEX.AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer, global::BRITEVEX.JackpotPickBonus.BonusGameContainer.Models.JackpotPickBonusItemData item, bool isWinJackpot) => default;
        public virtual bool IsJackpotWin(global::BRITEVEX.JackpotPickBonus.BonusGameContainer.Models.JackpotPickBonusItemData item) => default;
        public JackpotPickBonusGameActionBuilder(int arg0) { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction OpenItem(global::BRITEVEX.JackpotPickBonus.BonusGameContainer.Models.JackpotPickBonusItemData item, global::BRITEVEX.AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactoryContainer) => default;
        public virtual int UserChoice { get; set; }
        public virtual dynamic VibrateType { get; set; }
        public virtual dynamic VibrationType { get; set; }
    }
}
