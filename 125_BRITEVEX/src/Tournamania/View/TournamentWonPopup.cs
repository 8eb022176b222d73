/*
 * Shows a tournament win. WithData fills the rank, prize and contest name, and
 * WithShareValueHolder can bind the share checkbox to a stored setting, which OnShow then reads
 * back into the checkbox. The close button, thanks button and back button all start the balance
 * indication animation, and the animator receives this popup as its IBalanceIndication. Within
 * this class the popup closes only through CloseWithResult, which turns the checkbox state into
 * the SharingPopupResult.
 */
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.CommonViews;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Tournamania.API.Contest.Dto;

namespace BRITEVEX.Tournamania.View
{
	[SceneResource("Tournamania/sceneTournamaniaWinnerPopup@.object", ScreenConstructor.SemiReusable)]
	public class TournamentWonPopup : PopupV3<SharingPopupResult>, IBalanceIndication
	{
		public readonly BalanceIndicationAnimator BalanceIndicationAnimator;
		public ButtonNode _closeBtn;
		public CheckBoxNode _shareCheckBox;
		public ControlNode _intro;
		public BitmapTextNode _prizeTxt;
		public BitmapTextNode _txtYourPrize;
		public BitmapTextNode _rankTxt;
		public BitmapTextNode _txtYourRank;
		public BitmapTextNode _txtGameEnded;
		public ButtonNode _thanksBtn;
		public BitmapTextNode _shareLabelTxt;
		public BitmapTextNode _introTxt;
		public BitmapTextNode _txtWinnerThanksButton;

		public ControlNode _tournamaniaWinner;
		private CheckBoxStateDecorator _checkBoxStateDecorator;

		/// <summary>
		/// The node is cast to ContainerNode for the base class, so any other ControlNode type
		/// throws InvalidCastException here. The button clicks do not close the popup directly;
		/// they await the animator.
		/// </summary>
		public TournamentWonPopup(ControlNode node, TournamaniaPopupBehavior deviceBehavior, IHierarchicContentManager contentManager,BalanceIndicationSettings balanceIndicationSettings) : base((ContainerNode) node, contentManager)
		{
			BalanceIndicationAnimator = new BalanceIndicationAnimator(balanceIndicationSettings, BalanceIndicationScreen.JustContestWinPopup, node, this,true,0);
			deviceBehavior.DisplayIosCaution(Intro_Show);
			_thanksBtn.Clicked += async () => await BalanceIndicationAnimator.ShowAnim();
			_closeBtn.Clicked += async () => await BalanceIndicationAnimator.ShowAnim();
		}

	    /// <summary>
	    /// Overwrites the same three labels on each call, so a reused instance shows only the
	    /// latest win.
	    /// </summary>
	    public TournamentWonPopup WithData(HistoryItemLight winInfo)
	    {
	        _rankTxt.TextLineRenderer.Text = winInfo.rank.ToCommaSeparatedString();
	        _prizeTxt.TextLineRenderer.Text = winInfo.amount.ToCommaSeparatedString();
	       _txtGameEnded.TextLineRenderer.Text = winInfo.contestName;
			return this;
        }

	    /// <summary>
	    /// Each call builds a new decorator that links the setting to the checkbox.
	    /// </summary>
	    public TournamentWonPopup WithShareValueHolder(SettingProperty<bool> shareValueHolder)
	    {
		    _checkBoxStateDecorator = new CheckBoxStateDecorator(shareValueHolder, _shareCheckBox);
		    return this;
	    }

	    /// <summary>
	    /// The null check lets the popup be shown without WithShareValueHolder, and in that case
	    /// the checkbox keeps its current state.
	    /// </summary>
	    public override void OnShow()
	    {
		    _checkBoxStateDecorator?.UpdateCheckBoxState();
	    }

	    protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				BalanceIndicationAnimator.Dispose();
				// DisposeIfNotNull covers a popup that never received a share holder.
				_checkBoxStateDecorator.DisposeIfNotNull();
			}
			base.Dispose(disposing);
		}

		public void FadeOutAction()
		{
			TournamaniaWinner_FadeOut();
		}

		public void MoneyAnim()
		{
		}

		public void PlayCoinsSound()
		{
		}

		public void DisableButtons()
		{
			// Sets both buttons in one chained assignment. The back button goes through
			// OnBackButton and is not affected here.
			_closeBtn.Disabled = _thanksBtn.Disabled = true;
		}

		public void CloseWithResult()
		{
			// A checked box maps to ShareRequested, and an unchecked box maps to ShareCancelled.
			DoClose(_shareCheckBox.Checked? SharingPopupResult.ShareRequested: SharingPopupResult.ShareCancelled);
		}

		/// <summary>
		/// Returns a new configuration on each call, with a zero fade-out duration and every other
		/// setting at its default.
		/// </summary>
		public BalanceIndicationConfiguration GetBalanceIndicationConfiguration()
		{
			return new BalanceIndicationConfiguration
			{
				FadeOutDuration = 0
			};
		}

		/// <summary>
		/// This is async void, like the click handlers, so the caller returns before the animation
		/// finishes.
		/// </summary>
		protected override async void OnBackButton()
		{
			await BalanceIndicationAnimator.ShowAnim();
		}

		public void TournamaniaWinner_Static()
		{
			_tournamaniaWinner.PostStateMachineEvent("static");
		}

		public void TournamaniaWinner_FadeOut()
		{
			_tournamaniaWinner.PostStateMachineEvent("fadeOut");
		}

		public void TournamaniaWinner_Default()
		{
			_tournamaniaWinner.PostStateMachineEvent("default");
		}

		public void CloseBtn_Up()
		{
			_closeBtn.PostStateMachineEvent("up");
		}

		public void ShareCheckBox_Up()
		{
			_shareCheckBox.PostStateMachineEvent("up");
		}

		public void Intro_Hide()
		{
			_intro.PostStateMachineEvent("hide");
		}

		public void Intro_Show()
		{
			_intro.PostStateMachineEvent("show");
		}

		public void ThanksBtn_Up()
		{
			_thanksBtn.PostStateMachineEvent("up");
		}

		/// <summary>
		/// tournamaniaWinner is found first because most nodes are searched inside it. IntroTxt and
		/// the thanks button label are searched inside _intro and _thanksBtn, so those must be
		/// assigned before them.
		/// </summary>
		protected override void InitializeComponents()
		{
			_tournamaniaWinner = _sceneObject.FindById<ControlNode>("tournamaniaWinner");
			_closeBtn = _tournamaniaWinner.FindById<ButtonNode>("CloseBtn");
			_shareCheckBox = _tournamaniaWinner.FindById<CheckBoxNode>("ShareCheckBox");
			_intro = _tournamaniaWinner.FindById<ControlNode>("intro");
			_prizeTxt = _tournamaniaWinner.FindById<BitmapTextNode>("PrizeTxt");
			_txtYourPrize = _tournamaniaWinner.FindById<BitmapTextNode>("txtYourPrize");
			_rankTxt = _tournamaniaWinner.FindById<BitmapTextNode>("RankTxt");
			_txtYourRank = _tournamaniaWinner.FindById<BitmapTextNode>("txtYourRank");
			_txtGameEnded = _tournamaniaWinner.FindById<BitmapTextNode>("txtGameEnded");
			_thanksBtn = _tournamaniaWinner.FindById<ButtonNode>("ThanksBtn");
			_shareLabelTxt = _tournamaniaWinner.FindById<BitmapTextNode>("ShareLabelTxt");
			_introTxt = _intro.FindById<BitmapTextNode>("IntroTxt");
			_txtWinnerThanksButton = _thanksBtn.FindById<BitmapTextNode>("txtWinnerThanksButton");
			base.InitializeComponents();
		}

	}
}
