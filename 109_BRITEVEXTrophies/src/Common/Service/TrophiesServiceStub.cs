/*
 * Implements the trophies service with fixed local data, makes no API calls and ignores machineId.
 * State is built by passing a hard-coded DTO through the injected state builder, and machine info
 * is a fixed model whose IsEmpty flag is false.
 */
using System.Threading.Tasks;
using BRITEVEX.Trophies.Common.Builder;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Services.Dto;

namespace BRITEVEX.Trophies.Common.Service
{
    public class TrophiesServiceStub : ITrophiesService
    {
        private readonly ITrophiesStateModelBuilder _stateModelBuilder;

        public TrophiesServiceStub(ITrophiesStateModelBuilder stateModelBuilder)
        {
            _stateModelBuilder = stateModelBuilder;
        }

        public Task<TrophiesStateModel> GetTrophiesState(int machineId)
        {
            // Five trophies with indexes 1 to 5, two BRONZE, two SILVER and one GOLD, each at
            // progress 50, under group "group" with status "BRONZE".
            var dto = new TrophiesStateDto
            {
                group = "group",
                status = "BRONZE",
                trophies = new[]
                {
                    new TrophiesDto
                    {
                        type = "BRONZE",
                        state = "COMPLETED",
                        progress = 50,
                        index = 1,
                        earnedTs = 1584461516000
                    },
                    new TrophiesDto
                    {
                        type = "BRONZE",
                        state = "AVAILABLE",
                        progress = 50,
                        index = 2,
                        earnedTs = 111 
                    },
                    new TrophiesDto
                    {
                        type = "SILVER",
                        state = "AVAILABLE",
                        progress = 50,
                        index = 3,
                        earnedTs = 111
                    },
                    new TrophiesDto
                    {
                        type = "SILVER",
                        state = "LOCKED",
                        progress = 50,
                        index = 4,
                        earnedTs = 111
                    },
                    new TrophiesDto
                    {
                        type = "GOLD",
                        state = "LOCKED",
                        progress = 50,
                        index = 5,
                        earnedTs = 111
                    }
                }
            };

            // Results are wrapped in tasks that are already complete, so callers awaiting them
            // continue synchronously.
            return Task.FromResult(_stateModelBuilder.Build(dto));
        }

        /// <summary>
        /// IsEmpty stays false, Group stays null and PurplePromoInfo is Empty, so
        /// LoadTrophiesMachineInfoCommand stores this model, deactivates the promo and returns
        /// true.
        /// </summary>
        public Task<TrophiesMachineInfoModel> GetMachineInfo(int machineId)
        {
            return Task.FromResult(new TrophiesMachineInfoModel
            {
                Status = TrophiesStatus.None,
                PurplePromoInfo = TrophiesPurpleInfoModel.Empty
            });
        }
    }
}
