// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreFeaturesTrigger is used here but not held by this program.

using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreFeaturesTrigger
    {
        public virtual int TargetId { get; set; }
        public virtual string TargetType { get; set; }
        public virtual int TriggerId { get; set; }
        public virtual string TriggerType { get; set; }
        public virtual object[] Values { get; set; }
        public virtual FeaturesType WinType { get; set; }

        /// <summary>
        /// An external or bonus game trigger's games (their type and uid) are read by the bonus game detectors as
        /// NreExternalGameInfo values; the answer's JSON leaves them plain objects.
        /// </summary>
        [OnDeserialized]
        private void ReadGameValues(StreamingContext context)
        {
            if (Values != null && (WinType == FeaturesType.ExternalGame || WinType == FeaturesType.BonusGame))
                Values = Values.Select(value => value is JObject game ? game.ToObject<NreExternalGameInfo>() : value).ToArray();
        }
    }
}
