/*
 * Runs the saga world map popup. The close button is handed to the popup base, and the info button
 * raises InfoClicked. The popup shows the star balance and exposes scene containers where callers
 * place the map, the event island and tutorials. Clouds, close and info buttons are driven by
 * posting named events to their state machines. Scene nodes are resolved in InitializeComponents
 * and must already be set when the constructor body runs.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Interface;

namespace BRITEVEX.Saga.View.World
{
	[SceneResource("Saga/World/sceneSagaMap@.object", ScreenConstructor.Base, SceneVersion.Version3)]
	public class SagaWorldView : SagaPopupBase, ISagaWorldView
	{
		/// <summary>
		/// Hides the base popup's Disposing event. Subscribers using this type get this event, and
		/// those using the base type get the base one. Dispose raises both, this one first.
		/// </summary>
		public new event Action Disposing = delegate { };
		public event Action InfoClicked = delegate { };
		public ControlNode _scrollContainer;
		public ControlNode _starsBalance;
		public ControlNode _holderEventIsland;
		public ControlNode _title;
		public ButtonNode _closeBtn;
		public ButtonNode _infoBtn;
		public ControlNode _tutorialPlace;
		public ControlNode _cloudsContainer;
		public ControlNode _eventIslandTutorial;
		public BitmapTextNode _starsBalanceTxt;
		public BitmapTextNode _titleTxt;
		public ControlNode _tutorialContainer;

		public SagaWorldView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			// HandleCloseButton receives the close button only after InitializeComponents has
			// filled _closeBtn.
			HandleCloseButton(_closeBtn);
			_infoBtn.Clicked += OnOpenInfo;
		}

		private void OnOpenInfo()
		{
			InfoClicked();
		}

		/// <summary>
		/// Returns the scene root itself, not the scroll container.
		/// </summary>
		public ContainerNode MapContainer
		{
			get { return _sceneObject; }
		}

		public ContainerNode TutorialContainer
		{
			get { return _tutorialContainer; }
		}

		public ContainerNode TutorialPopupContainer
		{
			get { return _eventIslandTutorial; }
		}

		public ContainerNode EventIslandContainer
		{
			get { return _holderEventIsland; }
		}

		/// <summary>
		/// Only starts the clouds animation; the finishing event is posted separately through
		/// CloudsContainer_CloudsAnimationFinish.
		/// </summary>
		public void ShowClouds()
		{
			CloudsContainer_CloudsAnimationStart();
		}

		public void SetPointsBalanceText(string value)
		{
			_starsBalanceTxt.TextRenderer.Text = value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The info handler is removed before either Disposing event fires.
				_infoBtn.Clicked -= OnOpenInfo;
				Disposing();
			}
			base.Dispose(disposing);
		}

		public void CloseBtn_NoSoundHover()
		{
			_closeBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CloseBtn_YesSoundHover()
		{
			_closeBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CloseBtn_Up()
		{
			_closeBtn.PostStateMachineEvent("up");
		}

		public void InfoBtn_NoSoundHover()
		{
			_infoBtn.PostStateMachineEvent("noSoundHover");
		}

		public void InfoBtn_YesSoundHover()
		{
			_infoBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void InfoBtn_Up()
		{
			_infoBtn.PostStateMachineEvent("up");
		}

		public void CloudsContainer_CloudsAnimationFinish()
		{
			_cloudsContainer.PostStateMachineEvent("cloudsAnimationFinish");
		}

		public void CloudsContainer_CloudsAnimationStart()
		{
			_cloudsContainer.PostStateMachineEvent("cloudsAnimationStart");
		}

		/// <summary>
		/// Text nodes and the tutorial container are found under their parent nodes, so those
		/// parents are resolved first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_scrollContainer = _sceneObject.FindById<ControlNode>("scrollContainer");
			_starsBalance = _sceneObject.FindById<ControlNode>("starsBalance");
			_holderEventIsland = _sceneObject.FindById<ControlNode>("holderEventIsland");
			_title = _sceneObject.FindById<ControlNode>("title");
			_closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
			_infoBtn = _sceneObject.FindById<ButtonNode>("infoBtn");
			_tutorialPlace = _sceneObject.FindById<ControlNode>("tutorialPlace");
			_cloudsContainer = _sceneObject.FindById<ControlNode>("cloudsContainer");
			_eventIslandTutorial = _sceneObject.FindById<ControlNode>("eventIslandTutorial");
			_starsBalanceTxt = _starsBalance.FindById<BitmapTextNode>("starsBalanceTxt");
			_titleTxt = _title.FindById<BitmapTextNode>("titleTxt");
			_tutorialContainer = _tutorialPlace.FindById<ControlNode>("tutorialContainer");
			base.InitializeComponents();
		}


	}
}
