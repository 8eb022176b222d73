/*
 * Logo size sent in the request. It serializes to a dictionary with integer Width and Height
 * entries keyed by their field names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ClanLogoSizeDto : IFastSerializable
    {
        public int Width;
        public int Height;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Width), Width},
                {nameof(Height), Height}
            };
        }
    }
}
