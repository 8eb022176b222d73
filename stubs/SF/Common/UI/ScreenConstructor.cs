// Stand-in for the framework's ways a control's scene is put together (SF.Common.UI.ScreenConstructor), which a scene
// resource attribute names.
namespace SF.Common.UI
{
    public enum ScreenConstructor
    {
        Automatic,
        Fhd,
        New,
        One,
        FromFile,
        Generated,
        Popup,
        QueenSlots,
        V3,
        UI,
        ClansLobby,
        CreateWithUIContainer,
        Scripted,
        Default,
        Preload,
        SlotoCardTable,
        Child,
        Classic,
        NodeContentManagerEventBus,
        View,
        SemiReusable,
        Sync,
        Act,
        Static,
        Buffered,
        Injected,
        RootNodeAndContentManager,
        LayoutCentred,
        CONSTR_1,
        Custom,
        Full,
        Local,
        NodeAndContentManager,
        Hall,
        Widget,
        PlayerScreen,
        PerOrientation,
        Simple,
        BasicElement,
        Manual
    }
}
