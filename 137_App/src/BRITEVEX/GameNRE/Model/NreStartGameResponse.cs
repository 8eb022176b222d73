// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreStartGameResponse is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreStartGameResponse : global::BRITEVEX.GameNRE.Model.IGameResponse
    {
        public virtual bool bonusGameCompleted { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreClientConfig.NreStartGameClientConfig clientConfig { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreStartGameConfig[] configs { get; set; }
        public virtual int[][] freeSpinsReelsToSpin { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreSpinResult lastSpinResult { get; set; }
        public virtual int linesCount { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NrePayTable[] payTable { get; set; }
        public virtual int[][] reelsToSpin { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreScatterBucksFeatureData scatterBucksFeatureData { get; set; }
        public virtual dynamic serviceInfo { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreUserStatus userStatus { get; set; }
        /// <summary>Every game response carries one (the response tracker reads its bet info); one the server's answer
        /// does not fill, as a MAAS answer converted here, tells the last spin's total bet (the MAAS start adapter puts
        /// the smart bets' last bet there), the bet the machine starts on; made at the first read and kept.</summary>
        [Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
        public virtual global::BRITEVEX.GameNRE.Model.GameResponseDto GameResponseDto
        {
            get => _gameResponseDto ??= new global::BRITEVEX.GameNRE.Model.GameResponseDto { BetInfoDto = new BetInfoDto { TotalBet = lastSpinResult?.totalBet ?? 0 } };
            set => _gameResponseDto = value;
        }
        private global::BRITEVEX.GameNRE.Model.GameResponseDto _gameResponseDto;
    }
}
