/*
 * Thin wrappers that each post one fixed event name to a state machine on the jackpot holder's
 * controls: the glow table, the icon-count selector, the name colour selector, and four item
 * icons. Each item icon gets twelve wrappers, one for every pair of colour (blue, red, violet,
 * green) and phase (off, animation, on). The event names are the same strings that the main view
 * stores in its colour and count dictionaries. Those dictionaries let the view choose a state from
 * data, while these methods let code name a state directly.
 */
using Monosyne.Ext;

namespace BRITEVEX.BlastGame.UI.ProgressiveJackpot
{
	public partial class JackpotHolderView // AnimationsCalls
	{
		/// <summary>
		/// The glow on/off events are posted only from here; the main view never sends them.
		/// </summary>
		public void GlowTable_GlowOff()
		{
			_glowTable.PostStateMachineEvent("glowOff");
		}

		public void GlowTable_GlowOn()
		{
			_glowTable.PostStateMachineEvent("glowOn");
		}

		/// <summary>
		/// These events match the values of _itemsAmountStates, so SetData reaches the same states
		/// from MaxItemsCount values 1 to 4.
		/// </summary>
		public void AmountIconStates_Fouricon()
		{
			_amountIconStates.PostStateMachineEvent("fouricon");
		}

		public void AmountIconStates_Threeicon()
		{
			_amountIconStates.PostStateMachineEvent("threeicon");
		}

		public void AmountIconStates_Twoicon()
		{
			_amountIconStates.PostStateMachineEvent("twoicon");
		}

		public void AmountIconStates_Oneicon()
		{
			_amountIconStates.PostStateMachineEvent("oneicon");
		}

		/// <summary>
		/// There is no red name state: the view maps colour "red" to "yellow", so
		/// JpNameStates_Yellow is the red jackpot's look.
		/// </summary>
		public void JpNameStates_Yellow()
		{
			_jpNameStates.PostStateMachineEvent("yellow");
		}

		public void JpNameStates_Green()
		{
			_jpNameStates.PostStateMachineEvent("green");
		}

		public void JpNameStates_Violet()
		{
			_jpNameStates.PostStateMachineEvent("violet");
		}

		public void JpNameStates_Blue()
		{
			_jpNameStates.PostStateMachineEvent("blue");
		}

		/// <summary>
		/// The staticOff, anim and staticOn events match the values of _jpItemsColorOffStates,
		/// _jpItemsColorAnimStates and _jpItemsColorOnStates for the same colour key.
		/// </summary>
		public void ItemIcon0_StaticOffBlue()
		{
			_itemIcon0.PostStateMachineEvent("staticOffBlue");
		}

		public void ItemIcon0_AnimBlue()
		{
			_itemIcon0.PostStateMachineEvent("animBlue");
		}

		public void ItemIcon0_StaticOnBlue()
		{
			_itemIcon0.PostStateMachineEvent("staticOnBlue");
		}

		/// <summary>
		/// Red is the one colour whose item events keep the name "red"; only the name-text state
		/// changes it to yellow.
		/// </summary>
		public void ItemIcon0_StaticOffRed()
		{
			_itemIcon0.PostStateMachineEvent("staticOffRed");
		}

		public void ItemIcon0_AnimRed()
		{
			_itemIcon0.PostStateMachineEvent("animRed");
		}

		public void ItemIcon0_StaticOnRed()
		{
			_itemIcon0.PostStateMachineEvent("staticOnRed");
		}

		public void ItemIcon0_StaticOffViolet()
		{
			_itemIcon0.PostStateMachineEvent("staticOffViolet");
		}

		public void ItemIcon0_AnimViolet()
		{
			_itemIcon0.PostStateMachineEvent("animViolet");
		}

		public void ItemIcon0_StaticOnViolet()
		{
			_itemIcon0.PostStateMachineEvent("staticOnViolet");
		}

		public void ItemIcon0_StaticOffGreen()
		{
			_itemIcon0.PostStateMachineEvent("staticOffGreen");
		}

		public void ItemIcon0_AnimGreen()
		{
			_itemIcon0.PostStateMachineEvent("animGreen");
		}

		public void ItemIcon0_StaticOnGreen()
		{
			_itemIcon0.PostStateMachineEvent("staticOnGreen");
		}

		/// <summary>
		/// Same twelve events as ItemIcon0, sent to slot index 1, which FillJackpotItems lights
		/// once CurrentItemsCount reaches 2.
		/// </summary>
		public void ItemIcon1_StaticOffBlue()
		{
			_itemIcon1.PostStateMachineEvent("staticOffBlue");
		}

		public void ItemIcon1_AnimBlue()
		{
			_itemIcon1.PostStateMachineEvent("animBlue");
		}

		public void ItemIcon1_StaticOnBlue()
		{
			_itemIcon1.PostStateMachineEvent("staticOnBlue");
		}

		public void ItemIcon1_StaticOffRed()
		{
			_itemIcon1.PostStateMachineEvent("staticOffRed");
		}

		public void ItemIcon1_AnimRed()
		{
			_itemIcon1.PostStateMachineEvent("animRed");
		}

		public void ItemIcon1_StaticOnRed()
		{
			_itemIcon1.PostStateMachineEvent("staticOnRed");
		}

		public void ItemIcon1_StaticOffViolet()
		{
			_itemIcon1.PostStateMachineEvent("staticOffViolet");
		}

		public void ItemIcon1_AnimViolet()
		{
			_itemIcon1.PostStateMachineEvent("animViolet");
		}

		public void ItemIcon1_StaticOnViolet()
		{
			_itemIcon1.PostStateMachineEvent("staticOnViolet");
		}

		public void ItemIcon1_StaticOffGreen()
		{
			_itemIcon1.PostStateMachineEvent("staticOffGreen");
		}

		public void ItemIcon1_AnimGreen()
		{
			_itemIcon1.PostStateMachineEvent("animGreen");
		}

		public void ItemIcon1_StaticOnGreen()
		{
			_itemIcon1.PostStateMachineEvent("staticOnGreen");
		}

		/// <summary>
		/// Slot index 2, lit by FillJackpotItems when CurrentItemsCount is 3 or more.
		/// </summary>
		public void ItemIcon2_StaticOffBlue()
		{
			_itemIcon2.PostStateMachineEvent("staticOffBlue");
		}

		public void ItemIcon2_AnimBlue()
		{
			_itemIcon2.PostStateMachineEvent("animBlue");
		}

		public void ItemIcon2_StaticOnBlue()
		{
			_itemIcon2.PostStateMachineEvent("staticOnBlue");
		}

		public void ItemIcon2_StaticOffRed()
		{
			_itemIcon2.PostStateMachineEvent("staticOffRed");
		}

		public void ItemIcon2_AnimRed()
		{
			_itemIcon2.PostStateMachineEvent("animRed");
		}

		public void ItemIcon2_StaticOnRed()
		{
			_itemIcon2.PostStateMachineEvent("staticOnRed");
		}

		public void ItemIcon2_StaticOffViolet()
		{
			_itemIcon2.PostStateMachineEvent("staticOffViolet");
		}

		public void ItemIcon2_AnimViolet()
		{
			_itemIcon2.PostStateMachineEvent("animViolet");
		}

		public void ItemIcon2_StaticOnViolet()
		{
			_itemIcon2.PostStateMachineEvent("staticOnViolet");
		}

		public void ItemIcon2_StaticOffGreen()
		{
			_itemIcon2.PostStateMachineEvent("staticOffGreen");
		}

		public void ItemIcon2_AnimGreen()
		{
			_itemIcon2.PostStateMachineEvent("animGreen");
		}

		public void ItemIcon2_StaticOnGreen()
		{
			_itemIcon2.PostStateMachineEvent("staticOnGreen");
		}

		/// <summary>
		/// Slot index 3 is the last one: _items has four entries, so GetPositionOfItemToCollect
		/// never returns a slot past this.
		/// </summary>
		public void ItemIcon3_StaticOffBlue()
		{
			_itemIcon3.PostStateMachineEvent("staticOffBlue");
		}

		public void ItemIcon3_AnimBlue()
		{
			_itemIcon3.PostStateMachineEvent("animBlue");
		}

		public void ItemIcon3_StaticOnBlue()
		{
			_itemIcon3.PostStateMachineEvent("staticOnBlue");
		}

		public void ItemIcon3_StaticOffRed()
		{
			_itemIcon3.PostStateMachineEvent("staticOffRed");
		}

		public void ItemIcon3_AnimRed()
		{
			_itemIcon3.PostStateMachineEvent("animRed");
		}

		public void ItemIcon3_StaticOnRed()
		{
			_itemIcon3.PostStateMachineEvent("staticOnRed");
		}

		public void ItemIcon3_StaticOffViolet()
		{
			_itemIcon3.PostStateMachineEvent("staticOffViolet");
		}

		public void ItemIcon3_AnimViolet()
		{
			_itemIcon3.PostStateMachineEvent("animViolet");
		}

		public void ItemIcon3_StaticOnViolet()
		{
			_itemIcon3.PostStateMachineEvent("staticOnViolet");
		}

		public void ItemIcon3_StaticOffGreen()
		{
			_itemIcon3.PostStateMachineEvent("staticOffGreen");
		}

		public void ItemIcon3_AnimGreen()
		{
			_itemIcon3.PostStateMachineEvent("animGreen");
		}

		public void ItemIcon3_StaticOnGreen()
		{
			_itemIcon3.PostStateMachineEvent("staticOnGreen");
		}
	}
}
