/*
 * Plays the jackpot intro as two animation parts on one container node. WaitShow waits for the
 * first part to end, and Hide plays the second part and returns its task.
 */
using System.Linq.Expressions;
using Microsoft.Xna.Framework.GamerServices;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using Core.Utils;
using BRITEVEX.Jackpot;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using System.Threading.Tasks;

namespace BRITEVEX.Jackpot.View
{
    [SceneResource("Jackpot/Intro/sceneIntro@.object", ScreenConstructor.Type2)]
    public class JackpotIntroView : UIControlV3
    {
        public ControlNode _animationContainer;

        public JackpotIntroView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public Task WaitShow()
        {
            // WaitShow does not post "ShowFirstPart" itself. The part must be started separately,
            // for example with AnimationContainer_ShowFirstPart.
            AbstractIntervalAction animation = _animationContainer.GetStateMachineAction("ShowFirstPart");
            // The handler is attached only when WaitShow is called. If the first part has already
            // finished, the task waits for the action's next Done event instead of completing at
            // once.
            return TaskUtils.FromEvent(a => animation.Done += a, a => animation.Done -= a);
        }

        public Task Hide()
        {
            // Returns the task of the second part, so awaiting Hide waits until that animation
            // ends.
            return _animationContainer.PostStateMachineEventAsync("ShowSecondPart");
        }

        public void AnimationContainer_ShowFirstPart()
        {
            _animationContainer.PostStateMachineEvent("ShowFirstPart");
        }

        public void AnimationContainer_ShowSecondPart()
        {
            _animationContainer.PostStateMachineEvent("ShowSecondPart");
        }

        protected override void InitializeComponents ()
		{
			_animationContainer = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("AnimationContainer");
			base.InitializeComponents ();
		} // InitializeComponents
    }
}
