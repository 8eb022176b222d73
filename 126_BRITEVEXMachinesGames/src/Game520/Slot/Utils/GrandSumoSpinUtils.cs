/*
 * Reads the respin mode from the response's feature states and maps it to a coin-grab type using
 * the configured mode lists.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game520.Slot.Utils
{
	internal class GrandSumoSpinUtils
	{
		public static int GetRespinMode(SpinResponseEx currentResponse, ISlotComponents520Configuration configuration)
		{
			// Takes the first FEATURE_MODE state; with none, FirstOrDefault gives 0.
			return
				currentResponse.FeatureStates.Where(fs => fs.FeatureType == "FEATURE_MODE")
					.Select(fs => fs.GetFeatureStateValue(configuration.RespinMode, Convert.ToInt32)).FirstOrDefault();
		}

		public static GrandSumoCoinGrabType GetCoinGrabType(SpinResponseEx currentResponse,
			ISlotComponents520Configuration configuration)
		{
			bool isSuperMulti = configuration.SuperMultiCoinGrabRespin.Contains(GetRespinMode(currentResponse, configuration));
			// Multi coin grab wins when a mode is in both lists, and a mode in neither list gives
			// None.
			if (configuration.MultiCoinGrabRespin.Contains(GetRespinMode(currentResponse, configuration)))
				return GrandSumoCoinGrabType.MultiCoinGrab;
			return isSuperMulti ? GrandSumoCoinGrabType.SuperMultiCoinGrab : GrandSumoCoinGrabType.None;
		}
	}
}
