/*
 * Shows the popup that ends a free-spins round. It picks the win or lose popup builder by whether
 * the user won, then fills the popup with the formatted win, spin count, initial sharing state and
 * optional formula. It opens the popup and returns the share choice through a scale-and-fade
 * display. Builders and the formatter come from setters or InitData, which must run before
 * OnInitialize because that requires a win builder. An optional event is dispatched before
 * showing, and a fixed event is dispatched once the popup opens.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups {
	using System.Threading.Tasks;
	using BRITEVEX.Machines.Settings;
	using Core;
	using Core.Controllers.Infra;
	using Core.UI;
	using Monosyne.Ext;
	using SF.Common.Controllers.Infra;
	using SF.Common.UI;
	using SF.Common.UI.ViewContext;
	using Settings;
	using SlotEventDispatcher;
	using BRITEVEX.AutofacExtensions.Controllers;
	using BRITEVEX.CommonViews.Contracts;
	using BRITEVEX.Machines.Slots.Components.PopupsComponents;
	using BRITEVEX.Machines.Slots.Games.Common.Extensions;
	using BRITEVEX.Machines.SlotEngine;
	using BRITEVEX.Machines.Utils;
	using BRITEVEX.TextValueFormatter.Contracts;
	using BRITEVEX.TextValueFormatter.Implementation;
	using ArtEngine.Core.ArtEngine;
	using Networking.Model;
	using Resources;
	using UI;
	using Monosyne.Scene.V3;

	public class EndFreespinsPopupComponent : CustomPathEndFreespinsPopupComponent, IFeatureCore {
		/// <summary>
		/// When set, this id is dispatched as a SimpleEventWithId before the end popup is shown.
		/// When null, nothing is dispatched.
		/// </summary>
		public string DoBeforeClosePopupEventId;

		private IEndFreeSpinPopupBuilder _winEndPopupBuilder;
		/// <summary>
		/// May stay null. Then the lose path produces a null popup, which is neither configured nor
		/// opened.
		/// </summary>
		private IEndFreeSpinPopupBuilder _loseEndPopupBuilder;
		/// <summary>
		/// When null, win amounts use comma-separated formatting with a fractional part.
		/// </summary>
		private IValueFormatter _winValueFormatter;

		public EndFreespinsPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder) {
			LosePopupPath = "slot/popups/freespins/lose/scene.object";
			WinPopupPath = "slot/popups/freespins/win/scene.object";
		}

		private bool IsWithFormula { get; set; }

		public void SetWinEndPopupBuilder(IEndFreeSpinPopupBuilder builder) => _winEndPopupBuilder = builder;

		public void SetLoseEndPopupBuilder(IEndFreeSpinPopupBuilder builder) => _loseEndPopupBuilder = builder;

		public void SetWinValueFormatter(IValueFormatter formatter) => _winValueFormatter = formatter;

		protected override void OnInitialize() {
			// Fails fast here because GetWinFreeSpinsPopup calls the win builder without a null
			// check.
			if (_winEndPopupBuilder == null) {
				throw new System.InvalidOperationException("The member WinEndPopupBuilder cannot be null.");
			}

			base.OnInitialize();
		}

		protected override Task DoBeforeShowFreeSpinsEndPopup() {
			if (DoBeforeClosePopupEventId != null) {
				GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId(DoBeforeClosePopupEventId));
			}

			return base.DoBeforeShowFreeSpinsEndPopup();
		}

		protected override async Task<OperationResult<SharingPopupResult>> ShowPopup(SpinResponseEx currentResponse, SpinResponseEx previousResponse) {
			var popupResult = await this.CreateAndShowPopup<SharingPopupResult, AbstractNode>(LoadingOverlayFactory, () => CreateSharingPopup(currentResponse, previousResponse), ViewContext,
				ShowingBehaviorHelper.ConfigureScale(
					ShowingBehaviorHelper.ConfigureFade(ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(), settings => {
						settings.FadeCoefficient = FadeCoefficient;
					}),
					setting => setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X));

			return popupResult;
		}

		protected override PopupV3<SharingPopupResult> CreateSharingPopup(SpinResponseEx currentResponse, SpinResponseEx previousResponse) {
			bool winFreeSpins = HasUserWonDuringFreeSpins(currentResponse);
			var endFreeSpinsPopup = winFreeSpins ? GetWinFreeSpinsPopup() : GetLoseFreeSpinsPopup();
			SetEndFreeSpinsPopupParams(currentResponse, endFreeSpinsPopup,winFreeSpins);

			// Declared before it is assigned so the lambda can refer to itself and unsubscribe
			// after the first Opened.
			System.Action onOpened = null;
			onOpened = () => {
				GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId("EndFsPopupOpenedEventId"));
				// Runs only for a non-null popup, because Opened is subscribed only then.
				endFreeSpinsPopup.Opened -= onOpened;
			};

			if (endFreeSpinsPopup != null) {
				endFreeSpinsPopup.Opened += onOpened;
			}

			OpenPopup(endFreeSpinsPopup);

			return endFreeSpinsPopup;
		}

		/// <summary>
		/// Virtual so subclasses can change how the popup is opened. A null popup is skipped.
		/// </summary>
		protected virtual void OpenPopup(EndFreespinsPopup endFreeSpinsPopup) {
			endFreeSpinsPopup?.ShowPopup();
		}

		protected virtual void SetEndFreeSpinsPopupParams(SpinResponseEx currentResponse, EndFreespinsPopup endFreeSpinsPopup, bool winFreeSpins) {
			if (endFreeSpinsPopup == null) {
				return;
			}

			endFreeSpinsPopup.WithSharing(winFreeSpins && CanShare);

			double totalWin = GetFreeSpinsWinAmount(currentResponse);
			endFreeSpinsPopup.WithParams(_winValueFormatter == null ? totalWin.ToCommaSeparatedStringWithFractional() : _winValueFormatter.Format(totalWin));
			endFreeSpinsPopup.WithSpinsWin(currentResponse.TotalFreeSpins.ToString());
			endFreeSpinsPopup.WithSharingState(MachinePopupSharingSettings.MachinePopupSharingEnabled.Value);
			if(IsWithFormula) {
				endFreeSpinsPopup.WithFormula(GetFormulaText(currentResponse));
			}
		}

		private string GetFormulaText(SpinResponseEx currentResponse) {
			// This total includes the initial amount, unlike the win from GetFreeSpinsWinAmount.
			double totalWin = FreeSpinWinAmountCalculator.CalculateWithInitialAmount(currentResponse);
			// For example, a total of 300 with multiplier 3 gives the pre-multiplier amount 100,
			// shown as "100 x 3 = 300" in the extension's number format.
			string winAmount = (totalWin / currentResponse.FreeSpinsMultiplier).ToCommaSeparatedStringWithFractional();
			return string.Format("{0} x {1} = {2}", winAmount, currentResponse.FreeSpinsMultiplier, totalWin.ToCommaSeparatedStringWithFractional());
		}

		private EndFreespinsPopup GetWinFreeSpinsPopup() {
			// Passes the current and start-game responses, so by-mode-id builders can fill their
			// path template.
			return _winEndPopupBuilder.CreatePopup(MachinesUIFactory, CurrentResponse, StartGameResponse);
		}

		private EndFreespinsPopup GetLoseFreeSpinsPopup() {
			// No start-game response is passed. A null lose builder yields a null popup.
			return _loseEndPopupBuilder?.CreatePopup(MachinesUIFactory, CurrentResponse);
		}

		public void InitData(System.Collections.Generic.Dictionary<string, object> data) {
			// The win builder is always reset to the default win scene path, which replaces any
			// builder set earlier.
			SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
			if (data==null) {
				return;
			}

			if (data.ContainsKey("winValueFormatter")) {
				FormatterType formatterType;
				// Parsing ignores case. On failure, formatterType keeps its default value and a
				// formatter is still set.
				System.Enum.TryParse(data["winValueFormatter"].Str(), true, out formatterType);
				SetWinValueFormatter(new NumberFormatter(formatterType));
			}

			if (data.ContainsKey("noWinPopup")) {
				// Only these two values set a lose builder. Any other value leaves it unchanged.
				if (data["noWinPopup"].Str() == "LoseEndPopup") {
					SetLoseEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
				} else if (data["noWinPopup"].Str() == "LoseEndPopupNoButton") {
					SetLoseEndPopupBuilder(new LooseFreeSpinNoButtonPopupBuilder("slot/popups/freespins/lose.object"));
				}
			}
		}
	}
}
