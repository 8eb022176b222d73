// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreSpinResponse is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreSpinResponse : global::BRITEVEX.GameNRE.Model.IGameResponse
    {
        /// <summary>Runs the action on this response and gives it back (the MAAS spin adapter fills a new response so).</summary>
        public virtual global::BRITEVEX.GameNRE.Model.NreSpinResponse Self(global::System.Action<dynamic> arg0)
        {
            arg0(this);
            return this;
        }
        public virtual global::BRITEVEX.GameNRE.Model.NreFeaturesInfo features { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreShareToken[] sharedTokens { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreSpinResult spinResult { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreUserStatus userStatus { get; set; }
        public virtual string winType { get; set; }
        /// <summary>Every game response carries one (the response tracker reads its bet info); one the server's answer
        /// does not fill, as a MAAS answer converted here, has no bet info.</summary>
        public virtual global::BRITEVEX.GameNRE.Model.GameResponseDto GameResponseDto { get; set; } = new global::BRITEVEX.GameNRE.Model.GameResponseDto();
    }
}
