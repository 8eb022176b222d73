// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.GetBottomPanelPlaceHolderContentRequest is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial class GetBottomPanelPlaceHolderContentRequest
    {
        public GetBottomPanelPlaceHolderContentRequest() { }
        public GetBottomPanelPlaceHolderContentRequest(global::System.Action<global::SF.Common.UI.UIControlV3> handleBottomPanelPlaceHolderContent) { }
    }
}
