// Stand-in written from the program's callers: MinigameEngine.Infrastructure.Interface.ICommonService is used here but not held by this program.

namespace MinigameEngine.Infrastructure.Interface
{
    public partial interface ICommonService
    {
        void FixSlotCoordinateSystemPosition(global::Monosyne.Scene.V3.AbstractNode roundScene);
        int FooterDrawOrder { get; }

        /// <summary>Puts the round's scene in the middle of the game's screen.</summary>
        void CenterScene(global::Monosyne.Scene.V3.AbstractNode roundScene, global::Monosyne.Game game);
    }
}
