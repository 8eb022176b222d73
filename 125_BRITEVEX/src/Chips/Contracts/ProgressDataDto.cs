/*
 * Carries one progress entry that ChipsRootController builds from raw chips data and sends on the
 * event bus. Serialize stores each field under its own name, so the keys are "ProgressKey",
 * "Guid", "Size" and "Progress".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Chips.Contracts
{
        public class ProgressDataDto : IFastSerializable
        {
                public string ProgressKey;
                public string Guid;
                public double Size;
                public double Progress;

                public IDictionary<string, object> Serialize()
                {
                        return new Dictionary<string, object>
                        {
                                { nameof(ProgressKey), ProgressKey },
                                { nameof(Guid), Guid },
                                { nameof(Size), Size },
                                { nameof(Progress), Progress },
                        };
                }
        }
}
