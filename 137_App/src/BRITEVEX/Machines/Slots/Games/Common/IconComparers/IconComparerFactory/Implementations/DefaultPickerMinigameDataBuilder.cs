// The program's own class, written from its callers: a picker minigame's data from a start data builder and a response
// data builder.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    /// <summary>
    /// Splits picker data building in two: the start data builder makes the start dto from the spin
    /// response, and the response data builder makes each click dto.
    /// </summary>
    public class DefaultPickerMinigameDataBuilder : IPickerMinigameDataBuilder
    {
        private readonly IPickerMinigameStartDataBuilder _startDataBuilder;
        private readonly IPickerMinigameResponseDataBuilder _responseDataBuilder;

        /// <summary>
        /// Neither builder is checked for null; a null one fails only when its dto is asked for or
        /// when Initialize runs.
        /// </summary>
        public DefaultPickerMinigameDataBuilder(IPickerMinigameStartDataBuilder startDataBuilder, IPickerMinigameResponseDataBuilder responseDataBuilder)
        {
            _startDataBuilder = startDataBuilder;
            _responseDataBuilder = responseDataBuilder;
        }

        public PickerStartMinigameDto CreateStartDto(SpinResponseEx currentSpinResponse)
        {
            return _startDataBuilder.CreateDto(currentSpinResponse);
        }

        /// <summary>
        /// The click dto comes from the response data builder, which gets both the current spin
        /// response and the minigame click response.
        /// </summary>
        public PickerClickMinigameDto CreateClickDto(SpinResponseEx currentSpinResponse, SpinMiniGameWinResponse miniGameClickResponse)
        {
            return _responseDataBuilder.CreateDto(currentSpinResponse, miniGameClickResponse);
        }

        /// <summary>
        /// Both builders get the same context, start builder first.
        /// </summary>
        public void Initialize(IPickerMinigameDataInitializeContext context)
        {
            _startDataBuilder.Initialize(context);
            _responseDataBuilder.Initialize(context);
        }
    }
}
