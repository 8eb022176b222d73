/*
 * Holds the current bet info in a ReactiveProperty created empty.
 */
namespace BRITEVEX.HiddenObject.Model
{
    using EventBusExtensions.BetInfo;
    using SF.Common;

    public class HiddenObjectBetModel
    {
        public readonly ReactiveProperty<IBetInfoDto> BetInfo = new ReactiveProperty<IBetInfoDto>();
    }
}
