/*
 * Overrides the free spin, gift spin and scatter factories so that each builds a no-win-line
 * action from the spin response and the game environment. OnStart looks up the free spins sound
 * node in the root scene and keeps it in FsSound. The free spin and gift spin factories pass
 * FsSound on, so a factory run before OnStart would pass null.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using ReelsEngine.Lines;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using GameStateMachine = ReelsEngine.BaseGame.StateMachine.GameStateMachine<BRITEVEX.Machines.Networking.Model.SpinResponseEx>;

namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations
{
    public class FreeSpinAnimationComponent : BRITEVEX.Machines.Slots.Components.Actions.Animations.FreespinAnimationComponent
    {
        /// <summary>
        /// Free spins sound node found in the root scene; FreespinAnimationWildsComponent, which
        /// derives from this class, reuses it.
        /// </summary>
        protected SoundPlayerNode FsSound;

        protected override void OnStart()
        {
            base.OnStart();
            FsSound = SlotSceneHelper.GetFreeSpinsSound(GameEnvironment.RootScene);
        }

        protected override AbstractIntervalAction CreateFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            return new FreeSpinNoWinLineAction(GameEnvironment.ReelEngine, response.ViewReels,
                response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject, 
                GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel.GetWinSound(), FsSound);
        }

        /// <summary>
        /// Builds the same action as the free spin factory; only the spin config differs,
        /// GiftSpinConfig instead of FreeSpinConfig.
        /// </summary>
        protected override AbstractIntervalAction CreateGiftFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            return new FreeSpinNoWinLineAction(GameEnvironment.ReelEngine, response.ViewReels,
                response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject,
                GameEnvironment.GameConfig.GiftSpinConfig, GameEnvironment.FreeSpinSoundModel.GetWinSound(), FsSound);
        }

        /// <summary>
        /// The scatter action gets the free spin sound model's start spin sound as its spin sound.
        /// ScatterNoWinLineAction stops that sound when every win line has LineIndex 0.
        /// </summary>
        protected override AbstractIntervalAction CreateScatterAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            return new ScatterNoWinLineAction(GameEnvironment.ReelEngine, response.ViewReels, 
                response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject, GameEnvironment.GameConfig.FreeSpinConfig,
                "repeated", GameEnvironment.FreeSpinSoundModel.GetWinSound(), 
                GameEnvironment.FreeSpinSoundModel.GetStartSpinSound(), Params.ScatterIcons);
        }
    }
}
