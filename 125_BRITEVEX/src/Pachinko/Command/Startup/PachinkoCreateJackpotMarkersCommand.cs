/*
 * Creates count jackpot markers with the given tag and spreads them evenly by angle. If the token
 * is cancelled or a creation returns null, every marker made so far is dropped and an empty list
 * is returned.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Pachinko.View;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoCreateJackpotMarkersCommand
    {
        private readonly IUIFactory _uiFactory;

        public PachinkoCreateJackpotMarkersCommand(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }
        
        public async Task<List<PachinkoJackpotMarker>> Execute(int count, int tag, CancellationToken stopToken)
        {
            var jpMarkers = new List<PachinkoJackpotMarker>();

            for (var i = 0; i < count; i++)
            {
                var marker = await _uiFactory.CreateAsync<PachinkoJackpotMarker, MultiSceneResourceAttribute>(true, tag, stopToken);
                if (stopToken.IsCancellationRequested || marker == null)
                {
                    // Markers that were already created and added to the list are disposed
                    // here as well.
                    marker.DisposeIfNotNull();
                    jpMarkers.DisposeAll();
                    return new List<PachinkoJackpotMarker>();
                }

                jpMarkers.Add(marker);
            }

            // A count of zero or less skips the loop, and the early return here avoids dividing by
            // zero below.
            if (jpMarkers.Count == 0)
            {
                return jpMarkers;
            }

            // The step uses integer division, and the first marker sits one step in, so the last
            // one lands on count times step. Example: 3 markers get 120, 240 and 360, and 7
            // markers get a step of 51 ending at 357.
            var skuIconAngleStep = 360 / jpMarkers.Count;

            for (var i = 0; i < jpMarkers.Count; i++)
            {
                jpMarkers[i].TransformModel.Angle = skuIconAngleStep * (i + 1);
            }

            return jpMarkers;
        }
    }
}
