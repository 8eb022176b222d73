// Stand-in written from the program's callers: NewMinigameEngine.Core.RiseOfTheTigerBonusFinishPopupContext is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial class RiseOfTheTigerBonusFinishPopupContext
    {
        public virtual string BackButtonId { get; set; }
        public virtual global::System.Action<global::NewMinigameEngine.Core.SceneBase> CustomInitAction { get; set; }
        public virtual bool HasShare { get; set; }
        public virtual dynamic MachinePopupSharingSettings { get; set; }
        public virtual string ScenePath { get; set; }
        public virtual string ShareCheckBoxId { get; set; }
        public virtual int TigerIndex { get; set; }
        public virtual string TotalWin { get; set; }
        public virtual string[] TotalWinIdIds { get; set; }
        public virtual global::BRITEVEX.Machines.MiniGames.Common.Popups.WinType WinType { get; set; }
    }
}
