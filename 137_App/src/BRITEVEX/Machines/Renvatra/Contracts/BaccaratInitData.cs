// Stand-in written from the program's callers: BRITEVEX.Machines.Renvatra.Contracts.BaccaratInitData is used here but not held by this program.

namespace BRITEVEX.Machines.Renvatra.Contracts
{
    public partial class BaccaratInitData : global::EventBus.Events.Data.IFastSerializable
    {
        public virtual string FeatureId { get; set; }
        public virtual dynamic GameId { get; set; }
        public virtual int Lines { get; set; }
        public virtual int ResId { get; set; }

        public global::System.Collections.Generic.IDictionary<string, object> Serialize()
        {
            return new global::System.Collections.Generic.Dictionary<string, object>
            {
                ["FeatureId"] = FeatureId,
                ["GameId"] = GameId,
                ["Lines"] = Lines,
                ["ResId"] = ResId,
            };
        }
    }
}
