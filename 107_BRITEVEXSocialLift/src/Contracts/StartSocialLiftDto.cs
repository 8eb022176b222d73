/*
 * Fills start parameters from a dictionary whose keys are the lower-case field names.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.SocialLift.Contracts
{
    public class StartSocialLiftDto:IFastDeserializable
    {
        public int machineId;
        public int launchSource;
        public string launchSourceAdditionalId;
        public string originId;

        public void Deserialize(IDictionary<string, object> data)
        {
            machineId = (int)data[nameof(machineId)];
            // Here launchSource must be a boxed int, whereas SocialLiftOpenRoomDto reads its
            // LaunchSource as a string. The string casts accept null values.
            launchSource = (int)data[nameof(launchSource)];
            launchSourceAdditionalId = (string)data[nameof(launchSourceAdditionalId)];
            originId = (string)data[nameof(originId)];
        }
    }
}
