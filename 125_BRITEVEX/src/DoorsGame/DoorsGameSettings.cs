/*
 * Holds doors-game settings: a trigger amount and a cabins-indication flag, both read once in the
 * constructor, plus two flags that start false and can only be switched to true. The flags live in
 * memory on this instance, so a new instance starts with both unset.
 */
using DynamicConfig;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.DoorsGame
{
	public class DoorsGameSettings
	{
		private bool _wasTutorialShown;

		private bool _isMachineNotificationShown;

		private bool _isCabinsAmountIndicationAvailable;

		private int _extraTicketsAmount;

		public bool WasTutorialShown => _wasTutorialShown;

		public bool IsMachineNotificationShown => _isMachineNotificationShown;

		public bool IsCabinsAmountIndicationAvailable => _isCabinsAmountIndicationAvailable;

		public int DoorsOfferExtraTicketsTriggerAmount => _extraTicketsAmount;

		public DoorsGameSettings(IDynamicConfig dynamicConfig, IFeatureProvider featureProvider)
		{
			// The TryGet result is ignored, so a missing key leaves the field at whatever value
			// TryGet writes to the out parameter.
			dynamicConfig.TryGet<int>("doors_game:doors_offer_extra_picks_trigger_amount", out _extraTicketsAmount);
			_isCabinsAmountIndicationAvailable = featureProvider.IsSegmentIdEnabled(GameFeature.DOORS_GAME_CABINS_AMOUNT_INDICATION);
		}

		public void SetTutorialWasShown()
		{
			_wasTutorialShown = true;
		}

		public void MachineNotificationShown()
		{
			_isMachineNotificationShown = true;
		}
	}
}
