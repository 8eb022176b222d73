/*
 * Builds the anticipator activator during initialization from the "anticipators" and
 * "anticipators_bg" scene containers, each driven by an AnticipatorActivator sized to the slot's
 * column count, and stores the combined activator in GameEnvironment. While the component is
 * started, both containers are added to the tickable object when BeginFreeSpins is entered and
 * removed when it is exited.
 */
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    public class AnticipatorActivatorComponent : SlotComponentBase
    {
        /// <summary>
        /// Assigned in CreateAnticipatorActivator, which OnInitialize calls, so they are set before
        /// the free-spin handlers use them.
        /// </summary>
        protected AbstractNode AnticipatorsContainer;
        protected AbstractNode AnticipatorsBgContainer;

        protected override void OnInitialize()
        {
            GameEnvironment.AnticipatorActivator = CreateAnticipatorActivator(GameEnvironment.RootScene);
        }

        protected override void OnStart()
        {
            StateMachine.BeginFreeSpins.Entered += BeginFreeSpinsOnEntered;
            StateMachine.BeginFreeSpins.Exited += BeginFreeSpinsOnExited;
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.Entered -= BeginFreeSpinsOnEntered;
            StateMachine.BeginFreeSpins.Exited -= BeginFreeSpinsOnExited;
        }

        protected virtual IReelAnimationActivator CreateAnticipatorActivator(AbstractNode rootScene)
        {
            // One AnimationNameConvention built from the configured anticipation icons is shared
            // by both activators.
            var convention = new AnimationNameConvention(GameEnvironment.GameConfig.AnticipationConfig.AnticipationIcons);
            AnticipatorsContainer = rootScene.BfSearch("anticipators");
            AnticipatorsBgContainer = rootScene.BfSearch("anticipators_bg");
            return new CompositeReelAnimationActivator(new AnticipatorActivator(AnticipatorsContainer, Params.SlotColumns, convention),
                new AnticipatorActivator(AnticipatorsBgContainer, Params.SlotColumns, convention));
        }

        protected virtual void BeginFreeSpinsOnEntered()
        {
            // Both containers are attached on entry and detached on exit, so their membership
            // follows the BeginFreeSpins state.
            GameEnvironment.TickableObject.AddChild(AnticipatorsContainer);
            GameEnvironment.TickableObject.AddChild(AnticipatorsBgContainer);
        }

        protected virtual void BeginFreeSpinsOnExited()
        {
            GameEnvironment.TickableObject.RemoveChild(AnticipatorsContainer);
            GameEnvironment.TickableObject.RemoveChild(AnticipatorsBgContainer);
        }
    }
}
