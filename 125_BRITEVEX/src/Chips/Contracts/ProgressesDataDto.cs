/*
 * Wraps the progress entries returned or pushed by ChipsRootController; Serialize turns each entry
 * into its own dictionary and stores them as an array under "ProgressesData".
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.Chips.Contracts
{
        public class ProgressesDataDto : IFastSerializable
        {
                public IDictionary<string, object> Serialize()
                {
                        return new Dictionary<string, object>
                        {
                                { nameof(ProgressesData), ProgressesData.Select(f => f.Serialize()).ToArray() }
                        };
                }

                public ProgressDataDto[] ProgressesData;
        }
}
