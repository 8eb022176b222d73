/*
 * Drives the clan user list panel of the map selection popup and forwards named events to the
 * state machines of its map, background, hero and item nodes. CreateUserClanListScrollArea moves
 * the user list holder into a new bouncing scroll area and records the starting size and position
 * of the clan background and holder. SetClanListParameters reads those recorded values to fit the
 * background to the list, so it only gives correct geometry after the scroll area has been
 * created. ResetClanUserList takes the list down again, either by awaiting a hide event or by
 * forcing the default state, and empties the holder. The remaining public methods each post one
 * fixed event name to one node, so what they show depends on the state machine that node carries.
 */
namespace BRITEVEX.Wolf3Map.UI
{
	using System;
	using Monosyne;
	using Monosyne.Components;
	using Monosyne.Ext;
	using Monosyne.Scene;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Widgets;
	using BRITEVEX.ProgressMap.UI;
	
	#region Content

    public partial class Wolf3MapSelectionPopup : MapSelectionPopupBase, IClanPresenter
    {
		/// <summary>
		/// Declared async void, so callers cannot await it and continue before the hide transition
		/// ends. isForcedReset picks an immediate jump to "default" over an awaited "hide", and it
		/// also decides whether the active clan item is left enabled afterwards.
		/// </summary>
		private async void ResetClanUserList(bool isForcedReset = false)
		{
			// Detaches the map scroll handler before anything else, so no OnScrollMapArea calls
			// arrive while the list is being taken down.
			_mainScrollArea.Scroll -= OnScrollMapArea;
			// Keeps the active clan item disabled for the whole transition, including the time
			// spent awaiting "hide", so it cannot be pressed halfway through.
			_activeClanItem.Disabled = true;
			if(isForcedReset)
			{
				// A forced reset posts "default" without awaiting, so the children are removed
				// below in the same call with no hide animation.
				_clan_list.PostStateMachineEvent("default");
			}
			else
			{
				// Execution resumes here only after the "hide" event's async work completes; the
				// holder keeps its children until then, so they stay visible during the hide.
				await _clan_list.PostStateMachineEventAsync("hide");
			}
			// Clears every user entry so the next time the list opens it is filled from nothing
			// rather than added on top of old entries.
			_user_list_holder.RemoveAllChildren(ComponentRemoveMode.SafeMark);
			_isClanUserListShown = false;
			// Final state: after a normal hide the item is enabled again (false); after a forced
			// reset it stays disabled (true).
			_activeClanItem.Disabled = isForcedReset;
		}

		/// <summary>
		/// Reparents _user_list_holder into a new scroll area and returns that area. It also stores
		/// the baseline geometry that SetClanListParameters later reads.
		/// </summary>
		private ScrollAreaNode CreateUserClanListScrollArea()
		{
			// The area starts with an empty size; its real bounds are set from the holder and
			// scroll bar just below.
			var newScroller = new ScrollAreaNode(Game, Monosyne.Size.Empty, 0)
			{
            	ScrollBehaviour = new BounceableScrollBehavior(FramePulse)
				{
            		Resistance = 0.000f
            	}
			};		
			
			// The scroll area's rectangle starts at the holder's current position and takes the
			// size of _scrolBar's bounding rect.
			newScroller.BoundingRect = new Rectangle(_user_list_holder.TransformModel.Position, _scrolBar.BoundingRect.Size());
			newScroller.WheelSensitivity = 0.2f;
			
			// The cast assumes the holder's parent is a ContainerNode; any other parent type makes
			// this line throw.
			var _prevParent = (ContainerNode)_user_list_holder.Parent;
			// The holder is detached from its old parent first, then added as scroll content, and
			// the scroll area takes its place under the old parent. This gives parent, then
			// scroller, then holder.
			_prevParent.RemoveChild(_user_list_holder, ComponentRemoveMode.SafeMark);
			newScroller.AddContent(_user_list_holder);
			_prevParent.AddChild(newScroller);
			// These three baselines are read by SetClanListParameters, which always works from
			// them rather than from the current values.
			_initialClanListBgSize = _clan_bg.SpriteRenderer.Size;
			_initialClanListBgPosition = _clan_bg.TransformModel.Position;
			_initialClanListHolderPosition = _user_list_holder.TransformModel.Position;
			return newScroller;
		}
		
		/// <summary>
		/// Fits the clan background to the user list height, capped at its original height, and
		/// moves the background and holder by the amount it shrank. Because offsets are measured
		/// from the stored baselines, calling this repeatedly does not add up shifts.
		/// </summary>
		private void SetClanListParameters()
		{
			// Scrolls back to the top and sets the content size to the current list bounds before
			// the background is measured.
			_clanListScrollArea.ContentOffset = Vector2D.Zero;
			_clanListScrollArea.ContentSize = _clanUserListBounds;
			// The list height plus 38 and 5 gives the wanted background height.
			var newHeight = _clanUserListBounds.Height + 38 + 5;
			// Takes the smaller of the wanted height and the original one. Example: original 400,
			// list 200 gives newHeight 243, so height 243; list 500 gives 543, so it stays 400.
			_clan_bg.SpriteRenderer.Size.Height = newHeight >= _initialClanListBgSize.Height ? _initialClanListBgSize.Height : newHeight;
			// Always zero or more, since the height above is capped at the original. In the
			// 400/243 example this is 157; when the list fills the area it is 0.
			var hightDifference = _initialClanListBgSize.Height - _clan_bg.SpriteRenderer.Size.Height;
			// Background and holder move by the same difference from their baselines, so they stay
			// aligned. With a difference of 157 both go to their original Y plus 157.
			_clan_bg.TransformModel.PositionY = _initialClanListBgPosition.Y + hightDifference;
			_user_list_holder.TransformModel.PositionY = _initialClanListHolderPosition.Y + hightDifference;
			// Touch input for scrolling covers exactly the resized background, so a shorter list
			// also gives a smaller touch region.
			_clanListScrollArea.TouchableArea = new Rectangle(_clan_bg.TransformModel.Position, _clan_bg.SpriteRenderer.Size);
			// Binds _scroll_bar as the vertical bar of the clan list area each time the list
			// parameters are set.
			_clanListScrollArea.VerticalBar = _scroll_bar;
		}
		
		/// <summary>
		/// Hides the back-to-game button, disables the clans button and renders its content without
		/// colour.
		/// </summary>
		private void SetTransitionButtonStates()
		{
			_btn_backToGame.Visible = false;
			_clans_btn.Disabled = true;
			// Takes the button's first ContainerNode child. This is the content that gets wrapped
			// in the colour correction node below.
			var _clansBtnContent = _clans_btn.GetFirstChild<ContainerNode>();
			var _ccContainer = new ColorCorrectionNode(Game,0);
			// The content is removed from the button, the new node is added to the button, and the
			// content is put inside the new node. That puts the colour correction node between the
			// button and its content.
			_clans_btn.RemoveChild(_clansBtnContent, ComponentRemoveMode.SafeMark);
			_clans_btn.AddChild(_ccContainer);
			_ccContainer.AddChild(_clansBtnContent);
			// The effect combines vertex colour and saturation so that the saturation setting
			// below acts on everything drawn inside the node.
			_ccContainer.RenderStates.Effect = Game.RenderSupport.EffectFactory.CreateEffect(Monosyne.Graphics.Effects.VertexColor.InterfaceMask | Monosyne.Graphics.Effects.Saturation.InterfaceMask);
			// Saturation 0 removes colour from the wrapped button content while the node stays in
			// the tree.
			_ccContainer.ColorCorrectionModel.Saturation = 0;
		}
		
		/// <summary>
		/// Each Map_ method posts one fixed event name to _map and returns without awaiting, unlike
		/// the awaited hide in ResetClanUserList.
		/// </summary>
		public void Map_Default()
		{
			_map.PostStateMachineEvent("default");
		}
		
		public void Map_Show()
		{
			_map.PostStateMachineEvent("show");
		}
		
		public void Map_Base()
		{
			_map.PostStateMachineEvent("base");
		}
		
		public void Map_Hide()
		{
			_map.PostStateMachineEvent("hide");
		}
		
		/// <summary>
		/// Only "default" and "show" are posted to the clan background here.
		/// </summary>
		public void Bg_clans_Default()
		{
			_bg_clans.PostStateMachineEvent("default");
		}
		
		public void Bg_clans_Show()
		{
			_bg_clans.PostStateMachineEvent("show");
		}
		
		/// <summary>
		/// Hero control events come in plain and "_repeat" forms. Empty, anim_0 to anim_3, idle and
		/// static each have both forms; default has only the plain one.
		/// </summary>
		public void Hero_control_Empty()
		{
			_hero_control.PostStateMachineEvent("empty");
		}
		
		public void Hero_control_Anim1()
		{
			_hero_control.PostStateMachineEvent("anim_1");
		}
		
		public void Hero_control_Anim2()
		{
			_hero_control.PostStateMachineEvent("anim_2");
		}
		
		public void Hero_control_Anim3()
		{
			_hero_control.PostStateMachineEvent("anim_3");
		}
		
		public void Hero_control_Default()
		{
			_hero_control.PostStateMachineEvent("default");
		}
		
		public void Hero_control_Anim0()
		{
			_hero_control.PostStateMachineEvent("anim_0");
		}
		
		public void Hero_control_Idle()
		{
			_hero_control.PostStateMachineEvent("idle");
		}
		
		public void Hero_control_Static()
		{
			_hero_control.PostStateMachineEvent("static");
		}
		
		/// <summary>
		/// The repeat variants differ from the plain ones only in the event string, so any
		/// difference in playback comes from _hero_control's state machine.
		/// </summary>
		public void Hero_control_Anim0Repeat()
		{
			_hero_control.PostStateMachineEvent("anim_0_repeat");
		}
		
		public void Hero_control_Anim1Repeat()
		{
			_hero_control.PostStateMachineEvent("anim_1_repeat");
		}
		
		public void Hero_control_Anim2Repeat()
		{
			_hero_control.PostStateMachineEvent("anim_2_repeat");
		}
		
		public void Hero_control_Anim3Repeat()
		{
			_hero_control.PostStateMachineEvent("anim_3_repeat");
		}
		
		public void Hero_control_EmptyRepeat()
		{
			_hero_control.PostStateMachineEvent("empty_repeat");
		}
		
		public void Hero_control_IdleRepeat()
		{
			_hero_control.PostStateMachineEvent("idle_repeat");
		}
		
		public void Hero_control_StaticRepeat()
		{
			_hero_control.PostStateMachineEvent("static_repeat");
		}
		
		/// <summary>
		/// Item methods post "default", "win" or "dim" to the matching _itemN node. Most items
		/// expose all three; adding or renaming a state for one item means editing its own method,
		/// as nothing here loops over the items.
		/// </summary>
		public void Item1_Default()
		{
			_item1.PostStateMachineEvent("default");
		}
		
		public void Item1_Win()
		{
			_item1.PostStateMachineEvent("win");
		}
		
		public void Item1_Dim()
		{
			_item1.PostStateMachineEvent("dim");
		}
		
		public void Item3_Default()
		{
			_item3.PostStateMachineEvent("default");
		}
		
		public void Item3_Win()
		{
			_item3.PostStateMachineEvent("win");
		}
		
		public void Item3_Dim()
		{
			_item3.PostStateMachineEvent("dim");
		}
		
		public void Item5_Default()
		{
			_item5.PostStateMachineEvent("default");
		}
		
		public void Item5_Win()
		{
			_item5.PostStateMachineEvent("win");
		}
		
		public void Item5_Dim()
		{
			_item5.PostStateMachineEvent("dim");
		}
		
		public void Item6_Default()
		{
			_item6.PostStateMachineEvent("default");
		}
		
		public void Item6_Win()
		{
			_item6.PostStateMachineEvent("win");
		}
		
		public void Item6_Dim()
		{
			_item6.PostStateMachineEvent("dim");
		}
		
		/// <summary>
		/// Item7 has only Default and Dim methods here; no "win" event is posted to it from this
		/// class.
		/// </summary>
		public void Item7_Default()
		{
			_item7.PostStateMachineEvent("default");
		}
		
		public void Item7_Dim()
		{
			_item7.PostStateMachineEvent("dim");
		}
		
		public void Item8_Default()
		{
			_item8.PostStateMachineEvent("default");
		}
		
		public void Item8_Win()
		{
			_item8.PostStateMachineEvent("win");
		}
		
		public void Item8_Dim()
		{
			_item8.PostStateMachineEvent("dim");
		}
		
		public void Item10_Default()
		{
			_item10.PostStateMachineEvent("default");
		}
		
		public void Item10_Win()
		{
			_item10.PostStateMachineEvent("win");
		}
		
		public void Item10_Dim()
		{
			_item10.PostStateMachineEvent("dim");
		}
		
		public void Item11_Default()
		{
			_item11.PostStateMachineEvent("default");
		}
		
		public void Item11_Win()
		{
			_item11.PostStateMachineEvent("win");
		}
		
		public void Item11_Dim()
		{
			_item11.PostStateMachineEvent("dim");
		}
		
		public void Item13_Default()
		{
			_item13.PostStateMachineEvent("default");
		}
		
		public void Item13_Win()
		{
			_item13.PostStateMachineEvent("win");
		}
		
		public void Item13_Dim()
		{
			_item13.PostStateMachineEvent("dim");
		}
		
		public void Item14_Default()
		{
			_item14.PostStateMachineEvent("default");
		}
		
		public void Item14_Win()
		{
			_item14.PostStateMachineEvent("win");
		}
		
		public void Item14_Dim()
		{
			_item14.PostStateMachineEvent("dim");
		}
		
		public void Item16_Default()
		{
			_item16.PostStateMachineEvent("default");
		}
		
		public void Item16_Win()
		{
			_item16.PostStateMachineEvent("win");
		}
		
		public void Item16_Dim()
		{
			_item16.PostStateMachineEvent("dim");
		}
		
		public void Item17_Default()
		{
			_item17.PostStateMachineEvent("default");
		}
		
		public void Item17_Win()
		{
			_item17.PostStateMachineEvent("win");
		}
		
		public void Item17_Dim()
		{
			_item17.PostStateMachineEvent("dim");
		}
		
		public void Item19_Default()
		{
			_item19.PostStateMachineEvent("default");
		}
		
		public void Item19_Win()
		{
			_item19.PostStateMachineEvent("win");
		}
		
		public void Item19_Dim()
		{
			_item19.PostStateMachineEvent("dim");
		}
		
		public void Item21_Default()
		{
			_item21.PostStateMachineEvent("default");
		}
		
		public void Item21_Win()
		{
			_item21.PostStateMachineEvent("win");
		}
		
		public void Item21_Dim()
		{
			_item21.PostStateMachineEvent("dim");
		}
		
		public void Item23_Default()
		{
			_item23.PostStateMachineEvent("default");
		}
		
		public void Item23_Win()
		{
			_item23.PostStateMachineEvent("win");
		}
		
		public void Item23_Dim()
		{
			_item23.PostStateMachineEvent("dim");
		}
		
		public void Item24_Default()
		{
			_item24.PostStateMachineEvent("default");
		}
		
		public void Item24_Win()
		{
			_item24.PostStateMachineEvent("win");
		}
		
		public void Item24_Dim()
		{
			_item24.PostStateMachineEvent("dim");
		}
		
		public void Item26_Default()
		{
			_item26.PostStateMachineEvent("default");
		}
		
		public void Item26_Win()
		{
			_item26.PostStateMachineEvent("win");
		}
		
		public void Item26_Dim()
		{
			_item26.PostStateMachineEvent("dim");
		}
		
		public void Item27_Default()
		{
			_item27.PostStateMachineEvent("default");
		}
		
		public void Item27_Win()
		{
			_item27.PostStateMachineEvent("win");
		}
		
		public void Item27_Dim()
		{
			_item27.PostStateMachineEvent("dim");
		}
		
		public void Item29_Default()
		{
			_item29.PostStateMachineEvent("default");
		}
		
		public void Item29_Win()
		{
			_item29.PostStateMachineEvent("win");
		}
		
		public void Item29_Dim()
		{
			_item29.PostStateMachineEvent("dim");
		}
		
		public void Item30_Default()
		{
			_item30.PostStateMachineEvent("default");
		}
		
		public void Item30_Win()
		{
			_item30.PostStateMachineEvent("win");
		}
		
		public void Item30_Dim()
		{
			_item30.PostStateMachineEvent("dim");
		}
		
		public void Item32_Default()
		{
			_item32.PostStateMachineEvent("default");
		}
		
		public void Item32_Win()
		{
			_item32.PostStateMachineEvent("win");
		}
		
		public void Item32_Dim()
		{
			_item32.PostStateMachineEvent("dim");
		}
		
		public void Item34_Default()
		{
			_item34.PostStateMachineEvent("default");
		}
		
		public void Item34_Win()
		{
			_item34.PostStateMachineEvent("win");
		}
		
		public void Item34_Dim()
		{
			_item34.PostStateMachineEvent("dim");
		}
		
		public void Item36_Default()
		{
			_item36.PostStateMachineEvent("default");
		}
		
		public void Item36_Win()
		{
			_item36.PostStateMachineEvent("win");
		}
		
		public void Item36_Dim()
		{
			_item36.PostStateMachineEvent("dim");
		}
		
		public void Item37_Default()
		{
			_item37.PostStateMachineEvent("default");
		}
		
		public void Item37_Win()
		{
			_item37.PostStateMachineEvent("win");
		}
		
		public void Item37_Dim()
		{
			_item37.PostStateMachineEvent("dim");
		}
		
		public void Item39_Default()
		{
			_item39.PostStateMachineEvent("default");
		}
		
		public void Item39_Win()
		{
			_item39.PostStateMachineEvent("win");
		}
		
		public void Item39_Dim()
		{
			_item39.PostStateMachineEvent("dim");
		}
		
		public void Item41_Default()
		{
			_item41.PostStateMachineEvent("default");
		}
		
		public void Item41_Win()
		{
			_item41.PostStateMachineEvent("win");
		}
		
		public void Item41_Dim()
		{
			_item41.PostStateMachineEvent("dim");
		}
		
		public void Item43_Default()
		{
			_item43.PostStateMachineEvent("default");
		}
		
		public void Item43_Win()
		{
			_item43.PostStateMachineEvent("win");
		}
		
		public void Item43_Dim()
		{
			_item43.PostStateMachineEvent("dim");
		}
		
		public void Item45_Default()
		{
			_item45.PostStateMachineEvent("default");
		}
		
		public void Item45_Win()
		{
			_item45.PostStateMachineEvent("win");
		}
		
		public void Item45_Dim()
		{
			_item45.PostStateMachineEvent("dim");
		}
		
		public void Item47_Default()
		{
			_item47.PostStateMachineEvent("default");
		}
		
		public void Item47_Win()
		{
			_item47.PostStateMachineEvent("win");
		}
		
		public void Item47_Dim()
		{
			_item47.PostStateMachineEvent("dim");
		}
		
		public void Item49_Default()
		{
			_item49.PostStateMachineEvent("default");
		}
		
		public void Item49_Win()
		{
			_item49.PostStateMachineEvent("win");
		}
		
		public void Item49_Dim()
		{
			_item49.PostStateMachineEvent("dim");
		}
		
		public void Item50_Default()
		{
			_item50.PostStateMachineEvent("default");
		}
		
		public void Item50_Win()
		{
			_item50.PostStateMachineEvent("win");
		}
		
		public void Item50_Dim()
		{
			_item50.PostStateMachineEvent("dim");
		}
		
		public void Item52_Default()
		{
			_item52.PostStateMachineEvent("default");
		}
		
		public void Item52_Win()
		{
			_item52.PostStateMachineEvent("win");
		}
		
		public void Item52_Dim()
		{
			_item52.PostStateMachineEvent("dim");
		}
		
		public void Item54_Default()
		{
			_item54.PostStateMachineEvent("default");
		}
		
		public void Item54_Win()
		{
			_item54.PostStateMachineEvent("win");
		}
		
		public void Item54_Dim()
		{
			_item54.PostStateMachineEvent("dim");
		}
		
		public void Item55_Default()
		{
			_item55.PostStateMachineEvent("default");
		}
		
		public void Item55_Win()
		{
			_item55.PostStateMachineEvent("win");
		}
		
		public void Item55_Dim()
		{
			_item55.PostStateMachineEvent("dim");
		}
		
		public void Item57_Default()
		{
			_item57.PostStateMachineEvent("default");
		}
		
		public void Item57_Win()
		{
			_item57.PostStateMachineEvent("win");
		}
		
		public void Item57_Dim()
		{
			_item57.PostStateMachineEvent("dim");
		}
		
		public void Item58_Default()
		{
			_item58.PostStateMachineEvent("default");
		}
		
		public void Item58_Win()
		{
			_item58.PostStateMachineEvent("win");
		}
		
		public void Item58_Dim()
		{
			_item58.PostStateMachineEvent("dim");
		}
		
		public void Item61_Default()
		{
			_item61.PostStateMachineEvent("default");
		}
		
		public void Item61_Win()
		{
			_item61.PostStateMachineEvent("win");
		}
		
		public void Item61_Dim()
		{
			_item61.PostStateMachineEvent("dim");
		}
		
		public void Item63_Default()
		{
			_item63.PostStateMachineEvent("default");
		}
		
		public void Item63_Win()
		{
			_item63.PostStateMachineEvent("win");
		}
		
		public void Item63_Dim()
		{
			_item63.PostStateMachineEvent("dim");
		}
		
		/// <summary>
		/// Item64, like Item7, is given only Default and Dim.
		/// </summary>
		public void Item64_Default()
		{
			_item64.PostStateMachineEvent("default");
		}
		
		public void Item64_Dim()
		{
			_item64.PostStateMachineEvent("dim");
		}
		
		public void Item65_Default()
		{
			_item65.PostStateMachineEvent("default");
		}
		
		public void Item65_Win()
		{
			_item65.PostStateMachineEvent("win");
		}
		
		public void Item65_Dim()
		{
			_item65.PostStateMachineEvent("dim");
		}
		
		public void Item67_Default()
		{
			_item67.PostStateMachineEvent("default");
		}
		
		public void Item67_Win()
		{
			_item67.PostStateMachineEvent("win");
		}
		
		public void Item67_Dim()
		{
			_item67.PostStateMachineEvent("dim");
		}
		
		public void Item68_Default()
		{
			_item68.PostStateMachineEvent("default");
		}
		
		public void Item68_Win()
		{
			_item68.PostStateMachineEvent("win");
		}
		
		public void Item68_Dim()
		{
			_item68.PostStateMachineEvent("dim");
		}
		
		public void Item70_Default()
		{
			_item70.PostStateMachineEvent("default");
		}
		
		public void Item70_Win()
		{
			_item70.PostStateMachineEvent("win");
		}
		
		public void Item70_Dim()
		{
			_item70.PostStateMachineEvent("dim");
		}
		
		public void Item71_Default()
		{
			_item71.PostStateMachineEvent("default");
		}
		
		public void Item71_Win()
		{
			_item71.PostStateMachineEvent("win");
		}
		
		public void Item71_Dim()
		{
			_item71.PostStateMachineEvent("dim");
		}
		
		/// <summary>
		/// Item72 also has no Win method here, only Default and Dim.
		/// </summary>
		public void Item72_Default()
		{
			_item72.PostStateMachineEvent("default");
		}
		
		public void Item72_Dim()
		{
			_item72.PostStateMachineEvent("dim");
		}
		
		public void Item73_Default()
		{
			_item73.PostStateMachineEvent("default");
		}
		
		public void Item73_Win()
		{
			_item73.PostStateMachineEvent("win");
		}
		
		public void Item73_Dim()
		{
			_item73.PostStateMachineEvent("dim");
		}
		
		public void Item74_Default()
		{
			_item74.PostStateMachineEvent("default");
		}
		
		public void Item74_Win()
		{
			_item74.PostStateMachineEvent("win");
		}
		
		public void Item74_Dim()
		{
			_item74.PostStateMachineEvent("dim");
		}
		
		public void Item76_Default()
		{
			_item76.PostStateMachineEvent("default");
		}
		
		public void Item76_Win()
		{
			_item76.PostStateMachineEvent("win");
		}
		
		public void Item76_Dim()
		{
			_item76.PostStateMachineEvent("dim");
		}
		
		/// <summary>
		/// Item77 gets only the "default" and "dim" events from this class.
		/// </summary>
		public void Item77_Default()
		{
			_item77.PostStateMachineEvent("default");
		}
		
		public void Item77_Dim()
		{
			_item77.PostStateMachineEvent("dim");
		}
		
		public void Item78_Default()
		{
			_item78.PostStateMachineEvent("default");
		}
		
		public void Item78_Win()
		{
			_item78.PostStateMachineEvent("win");
		}
		
		public void Item78_Dim()
		{
			_item78.PostStateMachineEvent("dim");
		}
		
		public void Item80_Default()
		{
			_item80.PostStateMachineEvent("default");
		}
		
		public void Item80_Win()
		{
			_item80.PostStateMachineEvent("win");
		}
		
		public void Item80_Dim()
		{
			_item80.PostStateMachineEvent("dim");
		}
		
		public void Item81_Default()
		{
			_item81.PostStateMachineEvent("default");
		}
		
		public void Item81_Win()
		{
			_item81.PostStateMachineEvent("win");
		}
		
		public void Item81_Dim()
		{
			_item81.PostStateMachineEvent("dim");
		}
		
		/// <summary>
		/// Item82 is posted only "default" and "dim".
		/// </summary>
		public void Item82_Default()
		{
			_item82.PostStateMachineEvent("default");
		}
		
		public void Item82_Dim()
		{
			_item82.PostStateMachineEvent("dim");
		}
		
		public void Item83_Default()
		{
			_item83.PostStateMachineEvent("default");
		}
		
		public void Item83_Win()
		{
			_item83.PostStateMachineEvent("win");
		}
		
		public void Item83_Dim()
		{
			_item83.PostStateMachineEvent("dim");
		}
		
		public void Item85_Default()
		{
			_item85.PostStateMachineEvent("default");
		}
		
		public void Item85_Win()
		{
			_item85.PostStateMachineEvent("win");
		}
		
		public void Item85_Dim()
		{
			_item85.PostStateMachineEvent("dim");
		}
		
		/// <summary>
		/// Item86 has Default and Dim but no Win method.
		/// </summary>
		public void Item86_Default()
		{
			_item86.PostStateMachineEvent("default");
		}
		
		public void Item86_Dim()
		{
			_item86.PostStateMachineEvent("dim");
		}
		
		public void Item87_Default()
		{
			_item87.PostStateMachineEvent("default");
		}
		
		public void Item87_Win()
		{
			_item87.PostStateMachineEvent("win");
		}
		
		public void Item87_Dim()
		{
			_item87.PostStateMachineEvent("dim");
		}
		
		public void Item89_Default()
		{
			_item89.PostStateMachineEvent("default");
		}
		
		public void Item89_Win()
		{
			_item89.PostStateMachineEvent("win");
		}
		
		public void Item89_Dim()
		{
			_item89.PostStateMachineEvent("dim");
		}
		
		/// <summary>
		/// Item90 is the last item here with only Default and Dim.
		/// </summary>
		public void Item90_Default()
		{
			_item90.PostStateMachineEvent("default");
		}
		
		public void Item90_Dim()
		{
			_item90.PostStateMachineEvent("dim");
		}
		
		public void Item91_Default()
		{
			_item91.PostStateMachineEvent("default");
		}
		
		public void Item91_Win()
		{
			_item91.PostStateMachineEvent("win");
		}
		
		public void Item91_Dim()
		{
			_item91.PostStateMachineEvent("dim");
		}
		
		public void Item93_Default()
		{
			_item93.PostStateMachineEvent("default");
		}
		
		public void Item93_Win()
		{
			_item93.PostStateMachineEvent("win");
		}
		
		public void Item93_Dim()
		{
			_item93.PostStateMachineEvent("dim");
		}
		
		/// <summary>
		/// Item94 is the reverse case: it has Default and Win but no Dim method, so nothing in this
		/// class posts "dim" to it.
		/// </summary>
		public void Item94_Default()
		{
			_item94.PostStateMachineEvent("default");
		}
		
		public void Item94_Win()
		{
			_item94.PostStateMachineEvent("win");
		}
		
    }
    
    #endregion Content

}
