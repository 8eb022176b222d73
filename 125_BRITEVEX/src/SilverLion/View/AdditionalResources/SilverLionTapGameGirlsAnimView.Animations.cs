/*
 * Plays the tap game's character animations by posting named events to state machines on three
 * nodes: a shared group animation and one node per character. Each of the two public sequences
 * first shows the group and posts the outcome event to the right character without waiting. It
 * then awaits the left character's matching outcome post and finally switches both characters to
 * their repeating idle. Every other method posts one fixed event name to one node, so callers can
 * also drive each state directly.
 */
namespace BRITEVEX.SilverLion.View.AdditionalResources
{
	using System.Threading.Tasks;
	using Monosyne.Content;
	using Monosyne.Scene.V3;
	using SF.Common.UI;
	using static Monosyne.Ext.NodeExtensions;

	public partial class SilverLionTapGameGirlsAnimView : UIControlV3
	{
		public SilverLionTapGameGirlsAnimView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{ }


		/// <summary>
		/// The returned task finishes only after the awaited post on the left node and the idle
		/// switch, so callers awaiting it know the full sequence has been issued.
		/// </summary>
		public async Task StartGirlsWinAnimation()
		{
			GirlsAnimation_Show();
			GirlRight_RightGirlWin();
			await _girlLeft.PostStateMachineEventAsync("left_girl_win");
			// Idle is posted after the await so the outcome event is not replaced by idle before
			// the awaited left-node post has finished.
			StartIdleAnim();
		}


		/// <summary>
		/// Uses the same order as the win sequence, with the no-win event names in place of the win
		/// ones.
		/// </summary>
		public async Task StartGirlsNoWinAnimation()
		{
			GirlsAnimation_Show();
			GirlRight_RightGirlNoWin();
			await _girlLeft.PostStateMachineEventAsync("left_girl_no_win");
			StartIdleAnim();
		}


		/// <summary>
		/// Both idle-repeat posts are sent one after the other without waiting, so the two
		/// characters enter idle together.
		/// </summary>
		private void StartIdleAnim()
		{
			GirlLeft_LeftGirlIdleRepeat();
			GirlRight_RightGirlIdleRepeat();
		}
		
		#region GirlsAnimation

		/// <summary>
		/// Posts the default event to the group node, the counterpart of show.
		/// </summary>
		public void GirlsAnimation_Default()
		{
			_girlsAnimation.PostStateMachineEvent("default");
		}


		public void GirlsAnimation_Show()
		{
			_girlsAnimation.PostStateMachineEvent("show");
		}

		#endregion


		#region GirlLeft

		public void GirlLeft_Default()
		{
			_girlLeft.PostStateMachineEvent("default");
		}


		public void GirlLeft_LeftGirlIdle()
		{
			_girlLeft.PostStateMachineEvent("left_girl_idle");
		}


		public void GirlLeft_LeftGirlNoWin()
		{
			_girlLeft.PostStateMachineEvent("left_girl_no_win");
		}


		public void GirlLeft_LeftGirlWin()
		{
			_girlLeft.PostStateMachineEvent("left_girl_win");
		}


		/// <summary>
		/// Events named for the right character are still posted to the left node here. Each node
		/// accepts the same event names.
		/// </summary>
		public void GirlLeft_RightGirlIdle()
		{
			_girlLeft.PostStateMachineEvent("right_girl_idle");
		}


		public void GirlLeft_RightGirlNoWin()
		{
			_girlLeft.PostStateMachineEvent("right_girl_no_win");
		}


		public void GirlLeft_RightGirlWin()
		{
			_girlLeft.PostStateMachineEvent("right_girl_win");
		}


		/// <summary>
		/// The repeat variants are separate events from the one-shot ones. StartIdleAnim uses this
		/// one for the left node.
		/// </summary>
		public void GirlLeft_LeftGirlIdleRepeat()
		{
			_girlLeft.PostStateMachineEvent("left_girl_idle_repeat");
		}


		public void GirlLeft_LeftGirlNoWinRepeat()
		{
			_girlLeft.PostStateMachineEvent("left_girl_no_win_repeat");
		}


		public void GirlLeft_LeftGirlWinRepeat()
		{
			_girlLeft.PostStateMachineEvent("left_girl_win_repeat");
		}


		public void GirlLeft_RightGirlIdleRepeat()
		{
			_girlLeft.PostStateMachineEvent("right_girl_idle_repeat");
		}


		public void GirlLeft_RightGirlNoWinRepeat()
		{
			_girlLeft.PostStateMachineEvent("right_girl_no_win_repeat");
		}


		public void GirlLeft_RightGirlWinRepeat()
		{
			_girlLeft.PostStateMachineEvent("right_girl_win_repeat");
		}

		#endregion


		#region GirlRight

		/// <summary>
		/// Mirrors the GirlLeft region event for event, but every post targets the right node.
		/// </summary>
		public void GirlRight_Default()
		{
			_girlRight.PostStateMachineEvent("default");
		}


		public void GirlRight_LeftGirlIdle()
		{
			_girlRight.PostStateMachineEvent("left_girl_idle");
		}


		public void GirlRight_LeftGirlNoWin()
		{
			_girlRight.PostStateMachineEvent("left_girl_no_win");
		}


		public void GirlRight_LeftGirlWin()
		{
			_girlRight.PostStateMachineEvent("left_girl_win");
		}


		public void GirlRight_RightGirlIdle()
		{
			_girlRight.PostStateMachineEvent("right_girl_idle");
		}


		public void GirlRight_RightGirlNoWin()
		{
			_girlRight.PostStateMachineEvent("right_girl_no_win");
		}


		public void GirlRight_RightGirlWin()
		{
			_girlRight.PostStateMachineEvent("right_girl_win");
		}


		public void GirlRight_LeftGirlIdleRepeat()
		{
			_girlRight.PostStateMachineEvent("left_girl_idle_repeat");
		}


		public void GirlRight_LeftGirlNoWinRepeat()
		{
			_girlRight.PostStateMachineEvent("left_girl_no_win_repeat");
		}


		public void GirlRight_LeftGirlWinRepeat()
		{
			_girlRight.PostStateMachineEvent("left_girl_win_repeat");
		}


		/// <summary>
		/// StartIdleAnim uses this event for the right node after either outcome sequence.
		/// </summary>
		public void GirlRight_RightGirlIdleRepeat()
		{
			_girlRight.PostStateMachineEvent("right_girl_idle_repeat");
		}


		public void GirlRight_RightGirlNoWinRepeat()
		{
			_girlRight.PostStateMachineEvent("right_girl_no_win_repeat");
		}


		public void GirlRight_RightGirlWinRepeat()
		{
			_girlRight.PostStateMachineEvent("right_girl_win_repeat");
		}

		#endregion
	}
}
