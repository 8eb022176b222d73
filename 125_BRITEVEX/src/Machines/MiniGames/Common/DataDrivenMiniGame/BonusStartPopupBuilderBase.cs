using NewMinigameEngine.Core;
using BRITEVEX.Machines.MiniGames.Common.Popups;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame 
{
	/// <summary>
	/// The start button id is always "btn_start". Only the scene path comes from the context.
	/// </summary>
	public class BonusStartPopupBuilderBase : BonusPopupBuilderBase<StartPopupBase>
	{
		public BonusStartPopupBuilderBase(bool useWaitActionForShowPopup = true) : base(useWaitActionForShowPopup) {}

		/// <summary>
		/// The form Game381 uses (isPreloadOnStart: true). When the popup is preloaded isn't shown in the tree, so the flag
		/// is only kept for subclasses to read; the popup is built as by the other constructor.
		/// </summary>
		public BonusStartPopupBuilderBase(bool isPreloadOnStart, bool useWaitActionForShowPopup = true) : this(useWaitActionForShowPopup)
		{
			IsPreloadOnStart = isPreloadOnStart;
		}

		protected bool IsPreloadOnStart { get; }

		protected override StartPopupBase CustomCreatePopup(BonusPopupContextBase popupContext)
		{
			// Throws when popupContext is null, even though the base CreatePopup allows null.
			return new StartPopupBase("btn_start", popupContext.ScenePath);
		}
	}
}
