/*
 * Fills a clan chest cycle "lose" popup with a coin reward, a clan points progress bar and a
 * points text, and raises CloseClicked when its close button is clicked. InitializeComponents
 * looks up the named scene nodes, and the other methods only write values into those nodes.
 * Closing is never triggered by the click itself: the popup closes only when ClosePopup is called.
 * Disposing is raised before base disposal, so listeners can unhook while the popup still exists.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.UI
{
	[SceneResource(@"Clans/ChestCycleReward/sceneLosePopup@.object", ScreenConstructor.Screen800x600, ContentSystem.Scenes.SceneVersion.V1)]
	public class ChestCycleFinishLosePopup : PopupV3<Unit>, IChestCycleFinishLosePopup
	{
		public ButtonNode _closeBtn;
		public BitmapTextNode _coinsRewardTxt;
		public BitmapTextNode _txtPersonalReward;
		public ProgressBarNode _progressBar;
		public BitmapTextNode _clanPointsTxt;
		public BitmapTextNode _txtTryAgain;
		public BitmapTextNode _letsDoIt;
		/// <summary>
		/// This relies on _closeBtn already being assigned when the base constructor returns;
		/// otherwise the Clicked subscription would fail on a null node.
		/// </summary>
		public ChestCycleFinishLosePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			_closeBtn.Clicked += () =>
			                     {
				                     CloseClicked.Invoke();
			                     };
		}

		public void ClosePopup()
		{
			DoClose(Unit.Nothing);
		}

		public void UpdateCoinsRewardText(double reward)
		{
			_coinsRewardTxt.TextLineRenderer.Text = reward.ToCommaSeparatedString();
		}

		public void UpdateProgressBar(float progress)
		{
			_progressBar.Numeric.Value = progress;
		}

		public void UpdateProgressText(string text)
		{
			_clanPointsTxt.TextLineRenderer.Text = text;
		}

		/// <summary>
		/// Both events start with an empty handler, so Invoke works even when nobody has
		/// subscribed.
		/// </summary>
		public event Action Disposing = () =>
		                                {
		                                };

		public event Action CloseClicked = () =>
		                                   {
		                                   };

		protected override void Dispose(bool disposing)
		{
			// Disposing is raised only for explicit disposal, not for finalizer-driven disposal,
			// and before base cleanup runs.
			if (disposing)
			{
				Disposing.Invoke();
			}

			base.Dispose(disposing);
		}

		public void CloseBtn_Up()
		{
			// Sends the "up" event straight to the button's state machine, putting the button into
			// its released state from code.
			_closeBtn.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			_closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
			_coinsRewardTxt = _sceneObject.FindById<BitmapTextNode>("coinsRewardTxt");
			_txtPersonalReward = _sceneObject.FindById<BitmapTextNode>("txtPersonalReward");
			_progressBar = _sceneObject.FindById<ProgressBarNode>("progressBar");
			_clanPointsTxt = _sceneObject.FindById<BitmapTextNode>("clanPointsTxt");
			_txtTryAgain = _sceneObject.FindById<BitmapTextNode>("txtTryAgain");
			// This node is searched under the close button rather than the whole scene, so
			// _closeBtn must be resolved first.
			_letsDoIt = _closeBtn.FindById<BitmapTextNode>("letsDoIt");

			// The base call comes after all lookups, so any base setup that runs here sees the
			// fields already filled.
			base.InitializeComponents();
		}
	}
}
