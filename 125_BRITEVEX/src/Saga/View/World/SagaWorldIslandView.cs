/*
 * Presents one item island on the saga map. It is a touchable widget with a default sprite or a
 * dynamic icon, an optional number label, a star-points balance and a container for reward icons.
 * Visual states are switched by posting named events to the scene's state machines, and the
 * Set...State methods wrap those events. A touch release raises IslandClicked. Disposal disposes
 * the dynamic icon before raising Disposing.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Interface;

namespace BRITEVEX.Saga.View.World
{
	[SceneResource("Saga/World/sceneItemIsland.object", ScreenConstructor.Base, SceneVersion.Version3)]
	public class SagaWorldIslandView : UIControlV3, ISagaWorldIslandView
	{
		public event Action Disposing = delegate { };
		public event Action IslandClicked = delegate { };

		public WidgetNode _itemIsland;
		public ControlNode _containerRewardIcons;
		public ControlNode _containerStarsIslandBalance;
		public ControlNode _islandNumberingContainer;
		public ColorCorrectionNode _itemBase;
		public BitmapTextNode _starsBalanceIslandTxt;
		public BitmapTextNode _starsBalanceIslandCompletedTxt;
		public BitmapTextNode _numberIslandTxt;
		public SpriteNode _containerIslandDefault;
		public ContainerNode _containerIslandDynamic;

		public SagaWorldIslandView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			_itemIsland.TouchEvent += ItemIsland_OnTouchEvent;
			// Given the largest possible draw order, so no other node can have a higher DrawOrder
			// value.
			DrawOrder = int.MaxValue;
		}

		public ContainerNode RewardsContainer
		{
			get { return _containerRewardIcons; }
		}

		/// <summary>
		/// Raises IslandClicked on a touch release. Unlike the event island, this handler does not
		/// accept the touch event.
		/// </summary>
		private void ItemIsland_OnTouchEvent(WidgetNode n, Monosyne.Events.AbstractTouchEvent e)
		{
			if (e is Monosyne.Events.UpEvent)
			{
				IslandClicked();
			}
		}

		public void SetId(string id)
		{
			// Changes the id of the island widget node, not of this control.
			_itemIsland.Id = id;
		}

		public void SetNumberVisibility(bool isVisible)
		{
			_islandNumberingContainer.Hidden = !isVisible;
		}

		public void SetNumber(string number)
		{
			_numberIslandTxt.TextRenderer.Text = number;
		}

		public void SetIcon(ImageStreamNode icon)
		{
			// Clears and disposes any earlier icon, so the container holds only the newest one.
			// Dispose later disposes that one too.
			_containerIslandDynamic.RemoveAllChildren(ComponentRemoveMode.Dispose);
			_containerIslandDynamic.AddChild(icon);
		}

		public void SetDefaultIconHidden(bool value)
		{
			_containerIslandDefault.Hidden = value;
		}

		public void SetDynamicIconHidden(bool value)
		{
			_containerIslandDynamic.Hidden = value;
		}

		/// <summary>
		/// The unlocked and locked states map to the idle and inactive events on the island
		/// widget's state machine.
		/// </summary>
		public void SetUnlockedState()
		{
			ItemIsland_IdleIsland();
		}

		public void SetLockedState()
		{
			ItemIsland_InactiveIsland();
		}

		public void SetPointsInfoText(string value)
		{
			// Both balance labels get the same text, so they never disagree whichever one is
			// shown.
			_starsBalanceIslandTxt.TextRenderer.Text = value;
			_starsBalanceIslandCompletedTxt.TextRenderer.Text = value;
		}

		public void SetPointsInfoHidden(bool value)
		{
			_containerStarsIslandBalance.Hidden = value;
		}

		public void SetYellowPointsState()
		{
			ContainerStarsIslandBalance_YellowStar();
		}

		public void SetBluePointsState()
		{
			ContainerStarsIslandBalance_BlueStar();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The dynamic icon is disposed before subscribers hear Disposing.
				_containerIslandDynamic.RemoveAllChildren(ComponentRemoveMode.Dispose);
				Disposing();
			}
			base.Dispose(disposing);
		}

		public void ItemIsland_IdleIsland()
		{
			_itemIsland.PostStateMachineEvent("idleIsland");
		}

		public void ItemIsland_InactiveIsland()
		{
			_itemIsland.PostStateMachineEvent("inactiveIsland");
		}

		public void ContainerStarsIslandBalance_YellowStar()
		{
			_containerStarsIslandBalance.PostStateMachineEvent("yellowStar");
		}

		public void ContainerStarsIslandBalance_BlueStar()
		{
			_containerStarsIslandBalance.PostStateMachineEvent("blueStar");
		}

		/// <summary>
		/// Lookup order matters: itemBase is found under itemIsland, and both island icon holders
		/// are found under itemBase.
		/// </summary>
		protected override void InitializeComponents()
		{
			_itemIsland = _sceneObject.FindById<WidgetNode>("itemIsland");
			_containerRewardIcons = _sceneObject.FindById<ControlNode>("containerRewardIcons");
			_containerStarsIslandBalance = _sceneObject.FindById<ControlNode>("containerStarsIslandBalance");
			_islandNumberingContainer = _sceneObject.FindById<ControlNode>("islandNumberingContainer");
			_itemBase = _itemIsland.FindById<ColorCorrectionNode>("itemBase");
			_starsBalanceIslandTxt = _containerStarsIslandBalance.FindById<BitmapTextNode>("starsBalanceIslandTxt");
			_starsBalanceIslandCompletedTxt = _containerStarsIslandBalance.FindById<BitmapTextNode>("starsBalanceIslandCompletedTxt");
			_numberIslandTxt = _islandNumberingContainer.FindById<BitmapTextNode>("numberIslandTxt");
			_containerIslandDefault = _itemBase.FindById<SpriteNode>("containerIslandDefault");
			_containerIslandDynamic = _itemBase.FindById<ContainerNode>("containerIslandDynamic");
			base.InitializeComponents();
		}


	}
}
