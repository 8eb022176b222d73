namespace BRITEVEX.Trophies.Services.Dto {
    /// <summary>
    /// Full trophy state for one machine; trophies holds one entry per trophy index.
    /// </summary>
    public class TrophiesStateDto {
        public string group; //"ACE1",
        public string status; //"active",
        public int total; //60,
        public int earned; //23,
        public TrophiesDto[] trophies; //[{
        //        "index": 0,
        //        "type": "figure",
        //        "state": "red",
        //        "progress": 0,
        //        "earnedTimes": 0,
        //        "earnedTs": 0
        //    }, {
        //        "index": 1,
        //        "type": "figure",
        //        "state": "gold",
        //        "earnedTimes": 1,
        //        "earnedTs": 1584079769
        //    },...]
    }
}
