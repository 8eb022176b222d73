/*
 * Result enum with Success at zero, and the heroes service: events for init, watermarks,
 * probability and loot box messages, cached init and probability data, and an async watermark
 * confirmation yielding a serializable Unit.
 */
using System;
using System.Threading.Tasks;
using EventBus.Events.Data;
using BRITEVEX.SlotoHeroes.Data.Messaging;

namespace BRITEVEX.SlotoHeroes.Service
{
    public enum ExecutionResult
    {
        Success,
        Error
    }

    public interface ISlotoHeroesService
    {
        event Action OnInitMessageReceived;
        event Action<SlotoHeroesWatermarksDto> OnWatermarksMessageReceived;
        event Action<SlotoHeroesProbabilityDataPointsDto> OnProbabilityMessageReceived;
        event Action<SlotoHeroesLootBoxCreatedDto> OnLootBoxCreatedMessageReceived;
        SlotoHeroesInitDto GetInitDataFromCache();
        SlotoHeroesProbabilityDataPointsDto GetProbabilityDataFromCache();
        Task<UnitSerializable> ConfirmWatermarks(string confirmWatermarkGuid, string clientSpinGuid);
    }
}
