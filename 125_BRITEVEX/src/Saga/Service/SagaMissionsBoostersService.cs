/*
 * Keeps a current array of mission boosters for the "saga" feature in step with an underlying
 * boosters service. The constructor subscribes to that service's events before calling Init.
 * Pushed booster lists replace the array and raise BoostersUpdated, while progress messages are
 * applied to each held booster in place. GetBoosters fetches a list, stores it the same way and
 * returns it. Dispose empties the array and unsubscribes.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Utils;
using BRITEVEX.MissionsBoosters.API.Model;
using BRITEVEX.MissionsBoosters.API.Service;
using XLog;

namespace BRITEVEX.Saga.Service
{
    public class SagaMissionsBoostersService : ISagaMissionsBoostersService, IDisposable
    {
        private const string Feature = "saga";
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaMissionsBoostersService));
        /// <summary>
        /// Starting with an empty handler lets SetBoosters call Invoke without a null check when
        /// nothing is subscribed.
        /// </summary>
        public event Action BoostersUpdated = () => {};
        private MissionsBoosterModel[] _boosters = new MissionsBoosterModel[0];      
        private readonly IMissionsBoostersService _boostersService;

        public SagaMissionsBoostersService(IMissionsBoostersService boostersService)
        {
            _boostersService = boostersService;

            // Subscribing before Init means any update the service raises from Init onward reaches
            // SetBoosters.
            SubscribeFromBoostersEvents();
            _boostersService.Init(Feature);
        }
        
        public MissionsBoosterModel[] Boosters => _boosters;       
        
        private void SubscribeFromBoostersEvents()
        {
            _boostersService.BoostersUpdated += SetBoosters;
            _boostersService.ProgressUpdated += OnProgressUpdated;
        }

        private void UnsubscribeFromBoostersEvents()
        {
            _boostersService.BoostersUpdated -= SetBoosters;
            _boostersService.ProgressUpdated -= OnProgressUpdated;
        }
               
        private void OnProgressUpdated(MissionsBoostersProgressMessageModel progress)
        {
            // The Empty sentinel is skipped, so it never reaches UpdateProgress.
            if (progress != MissionsBoostersProgressMessageModel.Empty)
            {
                // Progress goes only to the boosters held now. If it arrives before any list,
                // there is nothing to update.
                _boosters.Each(booster => booster.UpdateProgress(progress));
            }
        }

        private void SetBoosters(MissionsBoosterModel[] boosters)
        {
            _boosters = boosters;
            BoostersUpdated.Invoke();
        }
        
        public async Task<MissionsBoosterModel[]> GetBoosters()
        {
            var boosters = await _boostersService.Get();
            Log.Info($"GetBoosters: Count {boosters.Length}");
            // Going through SetBoosters makes a fetched list raise BoostersUpdated just like a
            // pushed one.
            SetBoosters(boosters);
            return _boosters;
        }

        public void Dispose()
        {
            // After Dispose, Boosters returns an empty array instead of the last list.
            _boosters = new MissionsBoosterModel[0];
            UnsubscribeFromBoostersEvents();
        }
    }
}
