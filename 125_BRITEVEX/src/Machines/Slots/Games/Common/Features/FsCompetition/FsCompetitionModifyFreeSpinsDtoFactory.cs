/*
 * Builds the free-spin modification after a bonus pick: the first prize value of each picked item
 * is read as a game field id, and the ids are packed into one mode id.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Components.Composite.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameNRE.Model.Data;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FsCompetition
{
    public class FsCompetitionModifyFreeSpinsDtoFactory : IModifyFreeSpinsDtoFactory
    {
        private readonly FsCompetitionModeIdConverter _converter;

        public FsCompetitionModifyFreeSpinsDtoFactory()
        {
            _converter = new FsCompetitionModeIdConverter();
        }

        public virtual ModifyFreeSpin CreateModifyFreeSpinsDto(CommonResponse bonusResponse, SpinResponseEx slotCurrentResponse, SpinResponseEx slotPreviousResponse)
        {
            // A null response, missing item info or an empty pick list falls through to an
            // all-zero ModifyFreeSpin.
            if (bonusResponse?.bonusItemInfo != null && bonusResponse.bonusItemInfo.pickedItems.Any())
            {
                // First throws on an item without prize wins, and Convert.ToInt32 throws on a
                // value it cannot convert.
                var gameFieldsIds = bonusResponse.bonusItemInfo.pickedItems.Select(c =>
                    System.Convert.ToInt32(c.PrizeWins.First().Value)).ToList();
                var resultFreeSpinModeId = _converter.ConvertGameFieldsToFreeSpinModeId(gameFieldsIds);
                // The mode id goes in as the second argument and the current response's initial
                // free-spins win amount as the third.
                return new ModifyFreeSpin(0, resultFreeSpinModeId, slotCurrentResponse.InitialFsWinAmount, 0, 0, 0);
            }

            return new ModifyFreeSpin(0, 0, 0, 0, 0, 0);
        }
    }   
}
