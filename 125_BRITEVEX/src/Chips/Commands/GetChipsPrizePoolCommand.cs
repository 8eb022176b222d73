/*
 * Answers a prize-pool request from the event bus by reading one state for a machine through
 * IChipsService and copying its amount into the reply. ChipsModule registers it for
 * "GetPrizePoolData" on "BRITEVEX.Chips".
 */
using System.Threading.Tasks;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Chips.Contracts;
using BRITEVEX.EventBusExtensions.RequestCommands;

namespace BRITEVEX.Chips.Commands
{
        public class GetChipsPrizePoolCommand : IEventBusRequestCommand<RequestPrizePoolDto, ResponsePrizePoolDto>
        {
                private readonly IChipsService _chipsService;

                #region Constructor

                public GetChipsPrizePoolCommand(IChipsService chipsService)
                {
                        _chipsService = chipsService;
                }

                #endregion

                #region Implements IEventBusRequestCommand<RequestPrizePoolDto, ResponsePrizePoolDto>


                /// <summary>
                /// The request's StateKey becomes a one-element key array and MachineId is passed
                /// on as is; retry keeps the service's default of false, and the token source is
                /// not used.
                /// </summary>
                public async Task<ResponsePrizePoolDto> Execute(RequestPrizePoolDto requestDto, System.Threading.CancellationTokenSource cancellationTokenSource)
                {
                        // A failed fetch yields null, so a default response is
                        // returned then.
                        var chipsPrizePoolDto = await _chipsService.GetData<ChipsPrizePoolDto>(new []{ requestDto.StateKey }, requestDto.MachineId);
                        if (chipsPrizePoolDto == null)
                        {
                                // Amount keeps its default of 0 in this reply.
                                return new ResponsePrizePoolDto();
                        }
                        var responsePrizePoolDto = new ResponsePrizePoolDto
                        {
                                Amount = chipsPrizePoolDto.amount
                        };
                        return responsePrizePoolDto;
                }

                #endregion
        }
}
