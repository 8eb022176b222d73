/*
 * Challenge-completed popup view with the same button and state-event wiring as the milestone
 * view, plus a wilds control whose state shows one or two wild cards. Scene nodes are bound in
 * InitializeComponents, and the constructor then hooks both buttons. Every collect path
 * (get-cards, close and the back key) raises OnCollectButtonClick, and the presenter fills the
 * view through SetCoinsReward, SetActiveWildContainer and SetWildCardsCount.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using System;

namespace BRITEVEX.ShinyChallenge.Winning.View
{
	[SceneResource("SlotoCards/Shiny/Popups/ChallengeCompleted/sceneShinyChallengeCompletedPopup@.object", ScreenConstructor.Custom, SceneVersion.V3)]
	public class ShinyChallengeWinView : PopupV3<Unit>, IShinyChallengeWinView, IShinyChallengeWinViewEvents
	{
		public ButtonNode _btnGetCards;
		public ButtonNode _closeBtn;
		public BoundsLayoutElementNode _winCoinsAmount;
		public ControlNode _extraRewardStatusCon;
		public ContainerNode _coinsBounds;
		public TextLayoutElementNode _numCoins;
		public ContainerNode _extraReward;
		public BitmapTextNode _numWin;
		public ControlNode _wilds;

		/// <summary>
		/// No initial handler is assigned, so the event stays null until something subscribes,
		/// which is why it is raised with a null-conditional call.
		/// </summary>
		public event Action OnCollectButtonClick;
        #region Implement IShinyChallengeWinView

        /// <summary>
        /// SubscribeButtons reads _btnGetCards and _closeBtn, which InitializeComponents must
        /// already have assigned.
        /// </summary>
        public ShinyChallengeWinView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			SubscribeButtons();
		}

		private void SubscribeButtons()
		{
			_btnGetCards.Clicked += OnCompleteButtonHandler;
			_closeBtn.Clicked += OnCompleteButtonHandler;
		}

		private void UnsubscribeButtons()
		{
			_btnGetCards.Clicked -= OnCompleteButtonHandler;
			_closeBtn.Clicked -= OnCompleteButtonHandler;
		}

		/// <summary>
		/// Only an exact count of 1 selects the one-card state; any other value, including 0 or 3,
		/// posts twoCards.
		/// </summary>
		public void SetWildCardsCount(int count)
		{
			if (count == 1)
			{
				Wilds_OneCard();
			}
			else
			{
				Wilds_TwoCards();
			}
		}

		public ContainerNode CoinsAnimationNode => _coinsBounds;

		public void SetCoinsReward(string reward)
		{
			_numWin.TextRenderer.Text = reward;
		}

		/// <summary>
		/// The wilds control is found inside extraRewardStatusCon, so this switch covers the area
		/// whose card count SetWildCardsCount sets.
		/// </summary>
		public void SetActiveWildContainer(bool value)
		{
			if (value)
			{
				ExtraRewardStatusCon_Show();
			}
			else
			{
				ExtraRewardStatusCon_Off();
			}
		}

		#endregion
		#region Implement IContentView

		protected override void OnBackButton()
		{
			OnCompleteButtonHandler();
		}

		private void OnCompleteButtonHandler()
		{
			OnCollectButtonClick?.Invoke();
		}

		protected override void OnDeinitialize()
		{
			// Removes the same handlers that the constructor attached before the base teardown
			// runs.
			UnsubscribeButtons();
			base.OnDeinitialize();
		}

		#endregion
		#region States

		public void BtnGetCards_NoSoundHover()
		{
			_btnGetCards.PostStateMachineEvent("noSoundHover");
		}

		public void BtnGetCards_YesSoundHover()
		{
			_btnGetCards.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnGetCards_Up()
		{
			_btnGetCards.PostStateMachineEvent("up");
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

		public void ExtraRewardStatusCon_Off()
		{
			_extraRewardStatusCon.PostStateMachineEvent("off");
		}

		public void ExtraRewardStatusCon_Show()
		{
			_extraRewardStatusCon.PostStateMachineEvent("show");
		}

		public void Wilds_OneCard()
		{
			_wilds.PostStateMachineEvent("oneCard");
		}

		public void Wilds_TwoCards()
		{
			_wilds.PostStateMachineEvent("twoCards");
		}

		#endregion
		#region Components

		protected override void InitializeComponents()
		{
			_btnGetCards = _sceneObject.FindById<ButtonNode>("btnGetCards");
			_closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
			_winCoinsAmount = _sceneObject.FindById<BoundsLayoutElementNode>("winCoinsAmount");
			_extraRewardStatusCon = _sceneObject.FindById<ControlNode>("extraRewardStatusCon");
			_coinsBounds = _sceneObject.FindById<ContainerNode>("CoinsBounds");
			_numCoins = _winCoinsAmount.FindById<TextLayoutElementNode>("numCoins");
			_extraReward = _extraRewardStatusCon.FindById<ContainerNode>("extraReward");
			_numWin = _numCoins.FindById<BitmapTextNode>("numWin");
			// _wilds is looked up as a ControlNode so the oneCard and twoCards events can be
			// posted to it; like the other child lookups, it needs its parent found first.
			_wilds = _extraReward.FindById<ControlNode>("wilds");
			base.InitializeComponents();
		}

		#endregion
	}
}
