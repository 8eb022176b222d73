using BRITEVEX.Machines.Games.Game520.Slot.Utils;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.GongTransition
{
	internal class GrandSumoGongFeatureDetector : FeatureDetectorBase
	{
		private readonly ISlotComponents520Configuration _configuration;
		/// <summary>
		/// A single Random per detector avoids the repeated seeds that frequent new instances could
		/// produce.
		/// </summary>
		private readonly Random _random;
		public GrandSumoGongFeatureDetector(ISlotComponents520Configuration configuration)
		{
			_configuration = configuration;
			//по заданиям нужно чтобы гонги один запускался с 50% шанса. 
			_random = new Random();
		}
		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			//по ТЗ анимация гонга есть только при настоящем CG попадании супер мульти
			return this._random.Next(0,2) == 0
			       && featureContext.CurrentResponse.Respin.NextSpinWillBeFirstRespin
			       && GrandSumoSpinUtils.GetCoinGrabType(featureContext.CurrentResponse, _configuration) ==
			       GrandSumoCoinGrabType.SuperMultiCoinGrab;
		}
	}
}
