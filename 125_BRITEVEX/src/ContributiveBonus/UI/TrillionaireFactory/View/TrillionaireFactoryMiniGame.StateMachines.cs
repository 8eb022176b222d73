/*
 * Part of the mini-game popup class that exposes the live state machines of three scene nodes
 * through small accessor methods, and keeps a static logger and a fixed table of sector indices
 * for use elsewhere in the class.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementations;
using BRITEVEX.ContributiveBonus.Model;
using BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.DataSource;
using BRITEVEX.TextValueFormatter.Resolvers;
using XLog;
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    public partial class TrillionaireFactoryMiniGame : PopupV3<Unit>, IAnimationPlayerLogger
    {
        private static readonly Logger ErrorLogger = LogManager.Default.GetLogger(nameof(TrillionaireFactoryMiniGame));
        private static readonly int[] SpecialShadowSector = { 0, 1, 7 };

        /// <summary>
        /// Each accessor returns the node's StateMachine property as it is at call time, so a
        /// lambda that calls it resolves the node only when it runs.
        /// </summary>
        private BaseState GetLadyStatesStateMachine()
        {
            return _lady_states.StateMachine;
        }

        private BaseState GetBtnStatesStateMachine()
        {
            return _btn_states.StateMachine;
        }

        private BaseState GetShadowStateMachine()
        {
            return _shadow.StateMachine;
        }
    }
}
