/*
 * Tears down the current mascot presentation. It looks up the feature stored under the context's
 * presentation id, disposes it if its observed task has not completed, and removes it from
 * storage. It then cancels the shared token source so that other parts of the presentation stop
 * too.
 */
using System.Threading;
using BRITEVEX.Viper;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Root;

namespace BRITEVEX.ClansMascot.Character.Cancellation
{
    internal class ClansMascotFeatureCancellationInteractor : IClansMascotFeatureCancellationInteractor
    {
        private readonly IClansMascotFeatureStorage _storage;
        private readonly IClansMascotCharacterContext _characterContext;

        public ClansMascotFeatureCancellationInteractor(
            IClansMascotFeatureStorage storage,
            IClansMascotCharacterContext characterContext)
        {
            _storage = storage;
            _characterContext = characterContext;
        }

        public void KillPresentation()
        {
            var presentation = _storage.GetFeature(_characterContext.PresentationId);

            if (presentation != null)
            {
                // A completed presentation is only removed from storage; an unfinished one is
                // disposed before removal.
                if (!presentation.Observe().IsCompleted)
                {
                    //Force Dispose without waiting for completion
                    presentation.Dispose();
                }

                _storage.RemoveFeature(_characterContext.PresentationId);
            }
            
            var source = _characterContext.CancellationTokenSource;
            // Send cancellation to the rest of the presentation
            if (!source.IsCancellationRequested)
            {
                source.Cancel();
            }
        }
    }
}
