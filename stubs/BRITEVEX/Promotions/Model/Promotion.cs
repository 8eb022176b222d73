// Stand-in for the framework's promotion (BRITEVEX.Promotions.Model): one running promotion, with its data as the
// server sent it.
using Newtonsoft.Json.Linq;

namespace BRITEVEX.Promotions.Model
{
    public class Promotion
    {
        public Promotion(GamePromotion type, bool enabled, JObject data)
        {
            Type = type;
            Enabled = enabled;
            Data = data ?? new JObject();
        }

        public GamePromotion Type { get; }

        public bool Enabled { get; }

        public JObject Data { get; }

        public T GetData<T>() => Data.ToObject<T>();
    }
}
