// Stand-in for the framework's jackpot requestor (BRITEVEX.Components.Html.JackpotRequestor), written from its callers (the
// lobby's jackpot component, the jackpot feature's requestor manager): once started it asks the jackpot service for the
// jackpots' data, then again each time the given time (milliseconds; at least a second) has passed, until it is disposed.
// Each answer goes into the session's jackpot repository (its progression, when it has one, into the jackpot progression) and
// is published as "BRITEVEX.Jackpots"/"JackpotTickerUpdated";
// a failed request is logged and asked again at the next turn.
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Jackpot.API.Api;
using BRITEVEX.Jackpot.Extensions;
using EventBus;
using XLog;

namespace BRITEVEX.Components.Html
{
    public partial class JackpotRequestor : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(JackpotRequestor));

        private readonly JackpotsApi _api;
        private readonly JackpotRepository _repository;
        private readonly BRITEVEX.Jackpot.Model.IJackpotProgressionService _progression;
        private readonly IEventBusService _busService;
        private CancellationTokenSource _stop;

        public JackpotRequestor(JackpotsApi api, JackpotRepository repository,
            BRITEVEX.Jackpot.Model.IJackpotProgressionService progression, IEventBusService busService)
        {
            _api = api;
            _repository = repository;
            _progression = progression;
            _busService = busService;
        }

        public bool IsRunning => _stop != null;

        public virtual void Dispose()
        {
            _stop?.Cancel();
            _stop = null;
        }

        public virtual void Start(float arg0)
        {
            if (_stop != null)
                return;
            _stop = new CancellationTokenSource();
            _ = Poll(TimeSpan.FromMilliseconds(Math.Max(arg0, 1000f)), _stop.Token);
        }

        private async Task Poll(TimeSpan interval, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    var data = await _api.GetJackpots();
                    if (token.IsCancellationRequested)
                        return;
                    _repository.Update(data.ToCollection(_repository.Feature));
                    if (data.progression != null)
                        _progression.UpdateJackpotProgression(data.progression);
                    _busService.Publish("BRITEVEX.Jackpots", "JackpotTickerUpdated", _repository.Jackpots);
                }
                catch (Exception e)
                {
                    Log.Warn($"Jackpots request failed: {e.Message}");
                }
                try
                {
                    await Task.Delay(interval, token);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }
    }
}
