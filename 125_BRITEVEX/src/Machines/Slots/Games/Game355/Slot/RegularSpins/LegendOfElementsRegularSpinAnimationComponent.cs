/*
 * Builds this game's regular-spin animations. The line animations for normal spins and auto spins
 * are this game's own line actions. Each is wrapped in LegendOfElementsSuperStackAnimationAction
 * with the injected super-stack builder. The slot stop is a
 * LegendOfElementsBonusBlinkSlotStopAction fed with the view reels, the anticipation config, the
 * sound model, the anticipator and the bonus icons.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Animations;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.Bonus;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.SuperStack;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.UIControls.SlotScreen.ActionViews;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.RegularSpins
{
    internal class LegendOfElementsRegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        private readonly LegendOfElementsSuperStackActionBuilderComponent _superStackActionBuilderComponent;

        public LegendOfElementsRegularSpinAnimationComponent(LegendOfElementsSuperStackActionBuilderComponent actionBuilderComponent)
            : base(null)
        {
            _superStackActionBuilderComponent = actionBuilderComponent;
        }

        protected override AbstractIntervalAction CreateLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response, System.Func<global::ReelsEngine.IReelSoundModel> soundModelFactory)
        {
            // Normal spins take the win sound from GetRegularSoundModel and ignore
            // soundModelFactory, while auto spins take it from soundModelFactory; "repeated" is
            // passed as the animation name.
            var lineAction = new LegendOfElementsRegularSpinLineAction(GameEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                GameEnvironment.LineModel, GameEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated", Params.WildIcons, GetRegularSoundModel().GetWinSound());

            return new LegendOfElementsSuperStackAnimationAction(lineAction, _superStackActionBuilderComponent);
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response, System.Func<global::ReelsEngine.IReelSoundModel> soundModelFactory)
        {
            var innerAction = new LegendOfElementsAutoSpinLineAction(GameEnvironment.ReelEngine, response.WinLines, GameEnvironment.LineModel,  GameEnvironment.LineRenderObject, GetRegularSpinConfig(), soundModelFactory().GetWinSound());
            return new LegendOfElementsSuperStackAnimationAction(innerAction, _superStackActionBuilderComponent);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponseEx r)
        {
            // Anticipation settings come from the game config, while spin settings come from the
            // regular spin config.
            return new LegendOfElementsBonusBlinkSlotStopAction(GameEnvironment.ReelEngine,
                r.ViewReels,
                GameEnvironment.SlotEventDispatcher,
                GetRegularSpinConfig(),
                GameEnvironment.GameConfig.AnticipationConfig,
                GetRegularSoundModel(),
                GameEnvironment.AnticipatorActivator,
                Params.BonusIcons);
        }
    }
}
