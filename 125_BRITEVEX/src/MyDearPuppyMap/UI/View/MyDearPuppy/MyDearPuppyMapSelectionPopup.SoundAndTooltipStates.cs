/*
 * Sets the states of parts of the map selection popup by posting fixed event strings through
 * PostStateMachineEvent to member fields. Each public method is a one-line wrapper that ties one
 * member to one event literal, so a caller can change that member's state without knowing the
 * event's spelling. The methods keep no state of their own and check nothing before posting, so
 * the order of calls is left entirely to the caller.
 */
using Monosyne.Ext;
using SF.Common.UI;

namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy
{	
	public partial class MyDearPuppyMapSelectionPopup : PopupV3<bool>, IMapSelectionPopup
	{
		#region Node methods

		/// <summary>
		/// The literal must match an event name on the member's state machine. The string is the
		/// only link between the two, so renaming an event there means editing the literal here.
		/// This file posts only "anim" and "static" to _way_2_3.
		/// </summary>
		public void Way_2_3_Anim()
		{
			_way_2_3.PostStateMachineEvent("anim");
		}

		public void Way_2_3_Static()
		{
			_way_2_3.PostStateMachineEvent("static");
		}

		/// <summary>
		/// _way_3_2 and the other Way members below each take the three events "default", "anim"
		/// and "static", one method per event.
		/// </summary>
		public void Way_3_2_Default()
		{
			_way_3_2.PostStateMachineEvent("default");
		}

		public void Way_3_2_Anim()
		{
			_way_3_2.PostStateMachineEvent("anim");
		}

		public void Way_3_2_Static()
		{
			_way_3_2.PostStateMachineEvent("static");
		}

		public void Way_0_4_Default()
		{
			_way_0_4.PostStateMachineEvent("default");
		}

		public void Way_0_4_Anim()
		{
			_way_0_4.PostStateMachineEvent("anim");
		}

		public void Way_0_4_Static()
		{
			_way_0_4.PostStateMachineEvent("static");
		}

		public void Way_4_0_Default()
		{
			_way_4_0.PostStateMachineEvent("default");
		}

		public void Way_4_0_Anim()
		{
			_way_4_0.PostStateMachineEvent("anim");
		}

		public void Way_4_0_Static()
		{
			_way_4_0.PostStateMachineEvent("static");
		}

		public void Way_0_1_Default()
		{
			_way_0_1.PostStateMachineEvent("default");
		}

		public void Way_0_1_Anim()
		{
			_way_0_1.PostStateMachineEvent("anim");
		}

		public void Way_0_1_Static()
		{
			_way_0_1.PostStateMachineEvent("static");
		}

		public void Way_1_0_Default()
		{
			_way_1_0.PostStateMachineEvent("default");
		}

		public void Way_1_0_Anim()
		{
			_way_1_0.PostStateMachineEvent("anim");
		}

		public void Way_1_0_Static()
		{
			_way_1_0.PostStateMachineEvent("static");
		}
		/// <summary>
		/// Sound members get just two events here, "default" and "play". The six item sounds, item0
		/// through item5, differ only in which member they target.
		/// </summary>
		public void Sound_ticket_Default()
		{
			_sound_ticket.PostStateMachineEvent("default");
		}
		public void Sound_ticket_Play()
		{
			_sound_ticket.PostStateMachineEvent("play");
		}
		public void Sound_select_Default()
		{
			_sound_select.PostStateMachineEvent("default");
		}
		public void Sound_select_Play()
		{
			_sound_select.PostStateMachineEvent("play");
		}
		public void Sound_item0_Default()
		{
			_sound_item0.PostStateMachineEvent("default");
		}
		public void Sound_item0_Play()
		{
			_sound_item0.PostStateMachineEvent("play");
		}
		public void Sound_item1_Default()
		{
			_sound_item1.PostStateMachineEvent("default");
		}
		public void Sound_item1_Play()
		{
			_sound_item1.PostStateMachineEvent("play");
		}
		public void Sound_item2_Default()
		{
			_sound_item2.PostStateMachineEvent("default");
		}
		public void Sound_item2_Play()
		{
			_sound_item2.PostStateMachineEvent("play");
		}
		public void Sound_item3_Default()
		{
			_sound_item3.PostStateMachineEvent("default");
		}
		public void Sound_item3_Play()
		{
			_sound_item3.PostStateMachineEvent("play");
		}
		public void Sound_item4_Default()
		{
			_sound_item4.PostStateMachineEvent("default");
		}
		public void Sound_item4_Play()
		{
			_sound_item4.PostStateMachineEvent("play");
		}
		public void Sound_item5_Default()
		{
			_sound_item5.PostStateMachineEvent("default");
		}
		public void Sound_item5_Play()
		{
			_sound_item5.PostStateMachineEvent("play");
		}
		/// <summary>
		/// _userItem takes the widest set of events in this file, seven, each through its own
		/// method.
		/// </summary>
		public void UserItem_Default()
		{
			_userItem.PostStateMachineEvent("default");
		}
		public void UserItem_Static()
		{
			_userItem.PostStateMachineEvent("static");
		}
		public void UserItem_Jump()
		{
			_userItem.PostStateMachineEvent("jump");
		}
		public void UserItem_Win()
		{
			_userItem.PostStateMachineEvent("win");
		}
		public void UserItem_Taxi()
		{
			_userItem.PostStateMachineEvent("taxi");
		}
		public void UserItem_Show()
		{
			_userItem.PostStateMachineEvent("show");
		}
		public void UserItem_Hide()
		{
			_userItem.PostStateMachineEvent("hide");
		}

		/// <summary>
		/// Tooltip and confirmation members share the four events "default", "show", "static" and
		/// "hide". For example, calling Tooltips_Show and later Tooltips_Hide posts "show" and then
		/// "hide" to the same _tooltips member.
		/// </summary>
		public void Tooltips_Default()
		{
			_tooltips.PostStateMachineEvent("default");
		}

		public void Tooltips_Show()
		{
			_tooltips.PostStateMachineEvent("show");
		}

		public void Tooltips_Static()
		{
			_tooltips.PostStateMachineEvent("static");
		}
		public void Tooltips_Hide()
		{
			_tooltips.PostStateMachineEvent("hide");
		}
		/// <summary>
		/// Touch button members get "up" and "down". _btn_yes and _btn_no further down get only
		/// "up".
		/// </summary>
		public void Btn_touch_Up()
		{
			_btn_touch.PostStateMachineEvent("up");
		}
		public void Btn_touch_Down()
		{
			_btn_touch.PostStateMachineEvent("down");
		}
		public void Tooltip_jackPot_Default()
		{
			_tooltip_jackPot.PostStateMachineEvent("default");
		}
		public void Tooltip_jackPot_Show()
		{
			_tooltip_jackPot.PostStateMachineEvent("show");
		}
		public void Tooltip_jackPot_Static()
		{
			_tooltip_jackPot.PostStateMachineEvent("static");
		}
		public void Tooltip_jackPot_Hide()
		{
			_tooltip_jackPot.PostStateMachineEvent("hide");
		}
		public void Btn_jpTouch_Up()
		{
			_btn_jpTouch.PostStateMachineEvent("up");
		}
		public void Btn_jpTouch_Down()
		{
			_btn_jpTouch.PostStateMachineEvent("down");
		}

		public void Confirmation_Default()
		{
			_confirmation.PostStateMachineEvent("default");
		}

		public void Confirmation_Show()
		{
			_confirmation.PostStateMachineEvent("show");
		}

		public void Confirmation_Static()
		{
			_confirmation.PostStateMachineEvent("static");
		}
		public void Confirmation_Hide()
		{
			_confirmation.PostStateMachineEvent("hide");
		}
		public void Btn_yes_Up()
		{
			_btn_yes.PostStateMachineEvent("up");
		}
		public void Btn_no_Up()
		{
			_btn_no.PostStateMachineEvent("up");
		}
		/// <summary>
		/// Unlike the method names, the event literals for _process_icons contain an underscore, so
		/// Process_icons_Item3 posts "item_3". Copying the method suffix "Item3" into a literal
		/// would produce a different string.
		/// </summary>
		public void Process_icons_Default()
		{
			_process_icons.PostStateMachineEvent("default");
		}
		public void Process_icons_Item0()
		{
			_process_icons.PostStateMachineEvent("item_0");
		}
		public void Process_icons_Item1()
		{
			_process_icons.PostStateMachineEvent("item_1");
		}
		public void Process_icons_Item2()
		{
			_process_icons.PostStateMachineEvent("item_2");
		}
		public void Process_icons_Item3()
		{
			_process_icons.PostStateMachineEvent("item_3");
		}
		public void Process_icons_Item4()
		{
			_process_icons.PostStateMachineEvent("item_4");
		}
		public void Process_icons_Item5()
		{
			_process_icons.PostStateMachineEvent("item_5");
		}
		#endregion Node methods
	}
}
