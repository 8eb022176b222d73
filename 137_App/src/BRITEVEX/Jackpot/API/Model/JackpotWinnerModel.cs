// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotWinnerModel is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class JackpotWinnerModel
    {
        public JackpotWinnerModel() { }
        public virtual bool IsMe { get; set; }
        public virtual string JackpotName { get; set; }
        public JackpotWinnerModel(dynamic dto, string picture, string fullName, string gameName, bool arg4, dynamic jackpotKind, global::System.Func<global::Monosyne.Sprite.SpriteFrameSheet> loading) { }
        public virtual string Name { get; set; }
        public virtual dynamic Timestamp { get; set; }
    }
}
