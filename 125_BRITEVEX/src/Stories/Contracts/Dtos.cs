/*
 * Defines plain data carriers for the stories feature that cross the event bus as string-keyed
 * dictionaries. Types implementing IFastSerializable build a new dictionary whose keys are the
 * field names. Types implementing IFastDeserializable read the same keys back by direct cast.
 * CutSceneStatus and SlotActivitiesDto do both, so the keys in their Serialize and Deserialize
 * must stay identical, while PanelInfoDto nests one CustomizationActionDto dictionary per action
 * inside its own.
 */
using System.Linq;
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Stories.Contracts
{
    /// <summary>
    /// Received by StoriesRootController on the BRITEVEX.StoriesSlot MissionPanelHolder topic, and
    /// only the holder id is read from the payload.
    /// </summary>
    public class MissionPanelHolderDto : IFastDeserializable
    {
        public string HolderId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Indexing throws KeyNotFoundException when HolderId is absent. A null value casts to
            // a null string, while a value of any other type throws InvalidCastException.
            HolderId = (string)data["HolderId"];
        }
    }

    public class SlotActivitiesDto : IFastSerializable, IFastDeserializable
    {
        public bool NoSlotActivities;
        public bool IsFreeSpins;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "NoSlotActivities", NoSlotActivities },
                { "IsFreeSpins", IsFreeSpins }
            };
        }

        public void Deserialize(IDictionary<string, object> data)
        {
            // These are unboxing casts, so each key must be present and hold a real bool. A
            // missing key, a null or an int value all throw.
            NoSlotActivities = (bool)data["NoSlotActivities"];
            IsFreeSpins = (bool)data["IsFreeSpins"];
        }
    }

    public class PanelInfoDto : IFastSerializable
    {
        public bool IsPostponed;
        public int ChapterIndex;
        public int FlamesAmount;
        public bool IsActive;

        public string HolderId;
        public int Progress;
        public int Goal;

        public string AssetId;
        public string CharactersAssetId;
        public string WatermarkAssetId;
        public string Id;

        public CustomizationActionDto[] CustomizationActions;

        /// <summary>
        /// CustomizationActions becomes an array of dictionaries, one per action in the same order.
        /// A null array makes Select throw ArgumentNullException, so it must be set, even to an
        /// empty array, before serializing.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "IsPostponed", IsPostponed },
                { "ChapterIndex", ChapterIndex },
                { "FlamesAmount", FlamesAmount },
                { "IsActive", IsActive },

                { "HolderId", HolderId },
                { "Progress", Progress },
                { "Goal", Goal },

                { "AssetId", AssetId },
                { "CharactersAssetId", CharactersAssetId },
                { "WatermarkAssetId", WatermarkAssetId },
                { "Id", Id },
                {
                    "CustomizationActions",
                    CustomizationActions
                        .Select(f => f.Serialize())
                        .ToArray()
                },
            };
        }
    }

    public class CustomizationActionDto : IFastSerializable
    {
        public string Action;

        public string ActionData;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "Action", Action },
                { "ActionData", ActionData }
            };
        }
    }

    public class CutSceneStatus : IFastDeserializable, IFastSerializable
    {
        public bool InProgress;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Reads back the single key that Serialize below writes. A missing or non-bool
            // InProgress value throws.
            InProgress = (bool)data["InProgress"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "InProgress", InProgress },
            };
        }
    }

    /// <summary>
    /// Records a cut scene choice together with the step, machine, group and chapter it belongs to.
    /// Serialize emits exactly these six keys.
    /// </summary>
    public class StoriesCutSceneSelection : IFastSerializable
    {
        public int SelectedChoice;
        public int TotalChoices;

        public string StepId;
        public int MachineId;
        public string GroupType;
        public int ChapterIndex;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "SelectedChoice", SelectedChoice },
                { "TotalChoices", TotalChoices },
                { "StepId", StepId },
                { "MachineId", MachineId },
                { "GroupType", GroupType },
                { "ChapterIndex", ChapterIndex }
            };
        }
    }

    /// <summary>
    /// Uses the same four context keys as StoriesCutSceneSelection, StepId, MachineId, GroupType
    /// and ChapterIndex, plus Time and Type.
    /// </summary>
    public class StoriesCutSceneLoaded : IFastSerializable
    {
        public int Time;
        public string Type;

        public string StepId;
        public int MachineId;
        public string GroupType;
        public int ChapterIndex;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "Time", Time },
                { "Type", Type },

                { "StepId", StepId },
                { "MachineId", MachineId },
                { "GroupType", GroupType },
                { "ChapterIndex", ChapterIndex }
            };
        }
    }
}
