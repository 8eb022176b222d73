using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Time;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Service;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Cache
{
    /// <summary>
    /// The board running now for the indications, from the bingo server; a load may take the last answer while it
    /// is younger than the time to live it was given. Null when no board runs.
    /// </summary>
    public class BingoIndicationLoader : IBingoIndicationLoader
    {
        private readonly IBingoIndicationService _service;
        private readonly IDateTimeService _dateTimeService;
        private BingoIndicationDto _cached;
        private DateTime _cachedTime;

        public BingoIndicationLoader(IBingoIndicationService service, IDateTimeService dateTimeService)
        {
            _service = service;
            _dateTimeService = dateTimeService;
        }

        public async Task<BingoBoardDto> LoadBingoBoard(CancellationToken disposeToken, bool canLoadFromCache,
            float timeToLiveCacheMillis)
        {
            var now = _dateTimeService.UtcNow();
            if (!canLoadFromCache || _cached == null || (now - _cachedTime).TotalMilliseconds > timeToLiveCacheMillis)
            {
                var indication = await _service.GetBingoIndicationState();
                disposeToken.ThrowIfCancellationRequested();
                _cached = indication;
                _cachedTime = now;
            }

            return _cached?.boards?.FirstOrDefault(b => b.startAt < now && b.endAt > now);
        }
    }
}
