namespace BRITEVEX.Trophies.Services.Dto {
    /// <summary>
    /// One trophy; progress and earnedTimes may be missing from the response, so they are nullable.
    /// </summary>
    public class TrophiesDto {
        public int index; //0,
        public string type; // "figure",
        public string state; //"red"
        public  float? progress; // 100.0, // eqal to 100 if the trophy is gold
        public  int? earnedTimes; //1, // optional
        public long earnedTs; //1584079769 // optional
        public long? bundleId;
    }
}
