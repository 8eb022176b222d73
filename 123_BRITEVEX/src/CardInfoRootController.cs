/*
 * Defines a controller whose initialize, start, stop and dispose overrides are all empty, so it
 * adds no behaviour of its own to the base controller's lifecycle.
 */
using SF.Common.Controllers.Infra;

namespace BRITEVEX.SlotoCardsV2. Album.Card.Info.External.Bootstrap {
    class CardInfoRootController : ControllerBase{
        protected override void OnInitialize() { }

        protected override void OnStart() { }

        protected override void OnStop() { }

        protected override void OnDispose() { }
    }
}
