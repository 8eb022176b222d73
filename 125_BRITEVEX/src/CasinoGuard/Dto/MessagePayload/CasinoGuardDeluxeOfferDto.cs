/*
 * Holds the jar count and multiplier of a deluxe offer received with a completion message.
 */
using SF.Common.Dto;

namespace BRITEVEX.CasinoGuard.Dto.MessagePayload
{
	public class CasinoGuardDeluxeOfferDto : IDto
	{
		public int jars;
		public double multiplier;
	}
}
