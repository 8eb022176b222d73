/*
 * Turns the service's cooldown for a collection into an availability record: whether a cooldown
 * exists, whether it has run out, and the seconds left.
 */
using System.Threading.Tasks;
using SF.Common.Utils;
using SF.Tools;
using SF.Tools.Injection.Containers;
using BRITEVEX.WheelOfStarsV2.Api.Context;
using BRITEVEX.WheelOfStarsV2.Api.Model;
using BRITEVEX.WheelOfStarsV2.Common.Service;
using BRITEVEX.WheelOfStarsV2.Common.Storage;

namespace BRITEVEX.WheelOfStarsV2.Root.Command
{
	internal class GetWOSAvailabilityCommand : IGetWOSAvailabilityCommand
	{
		#region construct+dispose
		
		private readonly IWosService _wosService;

		public GetWOSAvailabilityCommand(
			IWosService wosService)
		{
			_wosService = wosService;
		}
		#endregion

		#region interface
		
		public async Task<WOSAvailabilityInfo> Execute(IWOSAvailabilityContext context)
		{
			var cooldown = await _wosService.GetCooldown(context.CollectionId);

			var hasCooldown = cooldown != null;
			// isExpired needs both a cooldown and a timeLeft that passes IsInsignificant(0.01).
			// With no cooldown, both flags are false and the time is 0.0.
			var isExpired = cooldown != null && cooldown.timeLeft.IsInsignificant(0.01);
			var cooldownTimeSec = cooldown?.timeLeft ?? 0.0;

			var result = new WOSAvailabilityInfo(hasCooldown, isExpired, cooldownTimeSec);
			
			return result;
		}
		#endregion
	}
}
