// Stand-in written from the program's callers: BRITEVEX.AnimationBuilder.Contracts.ActionFactories.DefaultShowPopupRequest is used here but not held by this program.

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public partial class DefaultShowPopupRequest
    {
        public DefaultShowPopupRequest() { }
        public DefaultShowPopupRequest(string arg0, global::System.Collections.Generic.Dictionary<string, object> scaleToastParams) { }
    }
}
