using System.Collections.Generic;
using EventBus.Events.Data;

namespace BonusGame.Api.Model.Dto
{
    /// <summary>
    /// One bonus game to start or started: its server guid (empty to take the first game of its type), skin, type and
    /// launch mode. It travels on the bus as it is, and as a dictionary in bus requests. Two data are equal when their four
    /// values are (the bonus game's events and rewards carry a copy of the data the machine started the game with).
    /// </summary>
    public class BonusGameData : IFastSerializable, IFastDeserializable
    {
        public string Guid;
        public int SkinId;
        public string Type;
        public BonusLaunchModes LaunchMode;

        public BonusGameData()
        {
        }

        public BonusGameData(string guid, int skinId, string type, BonusLaunchModes launchMode = default(BonusLaunchModes))
        {
            Guid = guid;
            SkinId = skinId;
            Type = type;
            LaunchMode = launchMode;
        }

        public BonusGameData Clone()
        {
            return new BonusGameData(Guid, SkinId, Type, LaunchMode);
        }

        public override bool Equals(object obj) =>
            obj is BonusGameData other && Guid == other.Guid && SkinId == other.SkinId && Type == other.Type && LaunchMode == other.LaunchMode;

        public override int GetHashCode() => System.HashCode.Combine(Guid, SkinId, Type, LaunchMode);

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Guid), Guid},
                {nameof(SkinId), SkinId},
                {nameof(Type), Type},
                {nameof(LaunchMode), (int)LaunchMode}
            };
        }

        public void Deserialize(IDictionary<string, object> data)
        {
            Guid = (string)data[nameof(Guid)];
            SkinId = (int)data[nameof(SkinId)];
            Type = (string)data[nameof(Type)];
            LaunchMode = (BonusLaunchModes)(int)data[nameof(LaunchMode)];
        }
    }
}
