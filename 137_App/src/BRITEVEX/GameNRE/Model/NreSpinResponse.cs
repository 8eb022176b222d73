// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreSpinResponse is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreSpinResponse : global::BRITEVEX.GameNRE.Model.IGameResponse
    {
        public virtual global::BRITEVEX.GameNRE.Model.NreSpinResponse Self(global::System.Action<dynamic> arg0) => default;
        public virtual global::BRITEVEX.GameNRE.Model.NreFeaturesInfo features { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreShareToken[] sharedTokens { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreSpinResult spinResult { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreUserStatus userStatus { get; set; }
        public virtual string winType { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.GameResponseDto GameResponseDto { get; set; }
    }
}
