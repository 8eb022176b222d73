/*
 * Binds the timer scene resource to a view. InitializeComponents finds the timer control node and,
 * inside it, the text node by id before the base setup runs. The other methods either write the
 * shown text or post the "default" or "timesUp" event to the timer's state machine.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotSnakes.Contracts;

namespace BRITEVEX.SlotSnakes.DiceTimer.View
{
	[SceneResource("SlotSnakesModule/game_0/timer/scene.object")]
	public class SlotSnakeTimerView : UIControlV3
	{
		public Monosyne.Scene.V3.ControlNode _timer;
		public Monosyne.Scene.V3.BitmapTextNode _txt_timer;

		public SlotSnakeTimerView(Monosyne.Scene.V3.ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{ 
		}
		
		public void SetTimerText(string time)
		{
			_txt_timer.TextRenderer.Text = time;
		}

		public void SetTimerDefaultState()
		{
			Timer_Default();
		}
		
		public void SetTimerTimesUpState()
		{
			Timer_TimesUp();
		}

		public void Timer_Default()
		{
			_timer.PostStateMachineEvent("default");
		}

		public void Timer_TimesUp()
		{
			_timer.PostStateMachineEvent("timesUp");
		}

		protected override void InitializeComponents()
		{
			// These ids must exist in the scene; the text node is searched for only inside the
			// timer node.
			_timer = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("timer");
			_txt_timer = _timer.FindById<Monosyne.Scene.V3.BitmapTextNode>("txt_timer");
			
			base.InitializeComponents();
		}
	}
}
