using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.LeftSideBar;

namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// The board's panel on a machine's left side bar: the moves left, the goal's progress (bar and percentage) and the
	/// time left; a tap on its board button is the view's click (which opens the board). It tells when its width changes
	/// and when the player switches to tournaments.
	/// </summary>
	public abstract class ProgressPanelBase : UIControlV3, ILeftSidePanel, IUserStateView
	{
		protected ProgressPanelBase(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
		}

		public event Action ViewClicked;
		public event Action TournamaniaClicked;
		public event Action<float> WidthChanged;
		public event Func<ShowMeModel, Task> ShowMeRequested;

		public abstract float Offset { get; }

		public abstract LeftPanelType PanelType { get; }

		public abstract bool IsMinimized { get; }

		public AbstractNode Content => this;

		public PanelShowingMode ShowingMode { get; protected set; }

		/// <summary>
		/// The moves left and their cap, as the panel last showed them.
		/// </summary>
		public int MovesLeft { get; private set; }

		public int MaxMoves { get; private set; }

		public TimeSpan TimeLeft { get; private set; }

		protected abstract MultilineBitmapTextNode MovesCountText { get; }

		protected abstract ProgressBarNode ProgressBar { get; }

		protected abstract BitmapTextNode ProgressPercentText { get; }

		public abstract void ShowPanel();

		public abstract void HidePanel();

		public abstract void ShowButton(LeftPanelType panelType);

		public abstract void HideButton(LeftPanelType panelType);

		public abstract void ShowFinishAnimation();

		public abstract void StopFinishAnimation();

		public void SetPosition(Vector2D position) => TransformModel.Position = position;

		/// <summary>
		/// Tells the side bar the panel's width: none while minimised.
		/// </summary>
		public void RefreshPanelState() => WidthChanged?.Invoke(IsMinimized ? 0f : Offset);

		public void Deactivate() => HidePanel();

		/// <summary>
		/// The count, e.g. 1200 of 50 shown as "1,200"; a notification brings the panel forward.
		/// </summary>
		public void SetMovesLeft(int moves, int maxMoves, bool withNotification = false)
		{
			MovesLeft = moves;
			MaxMoves = maxMoves;
			MovesCountText.TextBlockRenderer.Text = moves.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
			if (withNotification)
				ShowMeRequested?.Invoke(new ShowMeModel(null, null, LeftPanelType.None, false, System.Threading.CancellationToken.None));
		}

		/// <summary>
		/// Progress from 0 to 1 on the bar, and as a whole percentage (0.456 shows "45%").
		/// </summary>
		public void SetProgress(double progress)
		{
			var value = (float)Math.Max(0, Math.Min(1, progress));
			ProgressBar.Numeric.SetValues(0f, value, 1f);
			ProgressPercentText.TextLineRenderer.Text = $"{(int)(value * 100)}%";
		}

		public void UpdateTimer(TimeSpan timeLeft) => TimeLeft = timeLeft;

		/// <summary>
		/// Shows the tab's panel, hiding this one when another tab is chosen.
		/// </summary>
		protected void SwitchTab(LeftPanelType panelType)
		{
			if (panelType == PanelType || panelType == LeftPanelType.Widget)
				ShowPanel();
			else
				HidePanel();
		}

		protected void ClickTournamania() => TournamaniaClicked?.Invoke();

		protected void ClickBoardButton() => ViewClicked?.Invoke();
	}
}
