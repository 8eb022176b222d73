// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.CommonResponse is used here but not held by this program.
// The bonus game server's answer; its fields typed as the callers read them (the ones the callers only store, object).

namespace BRITEVEX.GameNRE.Model
{
    public partial class CommonResponse
    {
        /// <summary>
        /// FeatureMessages and FeatureStates arrive as arrays. When the answer lacks a field,
        /// Json.NET leaves that property at its default. So this array and every other
        /// reference-typed field can be null, and each reader has to check.
        /// </summary>
        public virtual global::BRITEVEX.GameNRE.Model.NreFeaturesTrigger[] FeatureMessages { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreFeatureState[] FeatureStates { get; set; }
                        public virtual bool IsOld { get; set; }
        public virtual object addInfo { get; set; }
        public virtual long[] additionalIcons { get; set; }
        /// <summary>
        /// Only this property goes through PlainValuesConverter, so its nested values arrive as
        /// plain types rather than Json.NET tokens. For example, {"steps":[1,2.5]} becomes a
        /// dictionary whose "steps" entry is object[] { 1L, 2.5 }.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(PlainValuesConverter))]
        public virtual global::System.Collections.Generic.Dictionary<string, object> additionalValues { get; set; }
        public virtual long amount { get; set; }
        public virtual int bonusFinishType { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.BonusItemsInfo bonusItemInfo { get; set; }
        public virtual int bonusLevel { get; set; }
        public virtual int bonusMaxLevel { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.BonusPrize[] bonusPrizes { get; set; }
        public virtual int bonusRound { get; set; }
        public virtual string bonusState { get; set; }
        public virtual int bonusStateInt { get; set; }
        public virtual string bonusType { get; set; }
        public virtual int bonusUniqueId { get; set; }
        public virtual long bonusWinSum { get; set; }
        public virtual int bonusWinType { get; set; }
        public virtual object[] bonus_step_history { get; set; }
        public virtual object failsCount { get; set; }
        public virtual long[] icons { get; set; }
        public virtual object jackpot { get; set; }
        public virtual long levelAmount { get; set; }
        public virtual int multiplayer { get; set; }
        public virtual object replayBonusAvailable { get; set; }
        public virtual long[][] savedDataByLevels { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreShareToken[] sharedTokens { get; set; }
        public virtual double totalWin { get; set; }
        public virtual double totalbet { get; set; }
        public virtual int[] userChoices { get; set; }
        public virtual int userSelection { get; set; }
        public virtual long[] values { get; set; }
        public virtual object wilds { get; set; }
        public virtual string winType { get; set; }
        public virtual int[] winTypes { get; set; }
        public virtual object winningSet { get; set; }
        public virtual object zIcons { get; set; }
    }
    /// <summary>Reads the answer's additional values in the shapes their readers cast them to (the wheel and dice bonuses, the
    /// mini-game response extensions): a list as object[], an object as a dictionary of names, a number as long or double.</summary>
    public class PlainValuesConverter : global::Newtonsoft.Json.JsonConverter
    {
        /// <summary>
        /// Accepts any type. The attribute on the property is what attaches this converter, so the
        /// declared type does not filter it.
        /// </summary>
        public override bool CanConvert(global::System.Type objectType) => true;

        /// <summary>
        /// Loads the whole current token, whether object, array or single value, and converts it.
        /// objectType and existingValue are ignored. A JSON null loads as a JValue holding null, so
        /// the property ends up null.
        /// </summary>
        public override object ReadJson(global::Newtonsoft.Json.JsonReader reader, global::System.Type objectType, object existingValue, global::Newtonsoft.Json.JsonSerializer serializer) =>
            Plain(global::Newtonsoft.Json.Linq.JToken.Load(reader));

        /// <summary>
        /// Recurses through the token. An object becomes a Dictionary&lt;string, object&gt; keyed
        /// by property name, and an array becomes object[] in the same order. Anything else is read
        /// as a JValue and its Value is returned: long for an integer, double for a fraction, then
        /// string, bool or null. For example, {"a":{"b":[3]}} yields a dictionary whose "a" entry
        /// is a dictionary whose "b" entry is object[] { 3L }.
        /// </summary>
        private static object Plain(global::Newtonsoft.Json.Linq.JToken token) =>
            token is global::Newtonsoft.Json.Linq.JObject o ? global::System.Linq.Enumerable.ToDictionary(o.Properties(), p => p.Name, p => Plain(p.Value))
            : token is global::Newtonsoft.Json.Linq.JArray a ? global::System.Linq.Enumerable.ToArray(global::System.Linq.Enumerable.Select(a, Plain))
            : ((global::Newtonsoft.Json.Linq.JValue)token).Value;

        /// <summary>
        /// With CanWrite false, Json.NET writes the dictionary with its own default handling and
        /// does not call WriteJson.
        /// </summary>
        public override bool CanWrite => false;

        /// <summary>
        /// Reached only if something calls the converter directly, because the serializer skips it
        /// while CanWrite is false.
        /// </summary>
        public override void WriteJson(global::Newtonsoft.Json.JsonWriter writer, object value, global::Newtonsoft.Json.JsonSerializer serializer) =>
            throw new global::System.NotSupportedException();
    }
}
