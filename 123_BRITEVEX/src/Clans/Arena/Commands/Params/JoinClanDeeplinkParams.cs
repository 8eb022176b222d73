/*
 * Bundles a controller with a clan id string as two plain public fields.
 */
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Clans.Arena.Commands.Params
{
    public class JoinClanDeeplinkParams
    {
        public ControllerBase Controller;
        public string         ClanId;
    }
}
