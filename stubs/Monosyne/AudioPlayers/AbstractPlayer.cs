// Stand-in written from the program's callers: Monosyne.AudioPlayers.AbstractPlayer is used here but not held by this program.

namespace Monosyne.AudioPlayers
{
    public partial class AbstractPlayer
    {
        public virtual bool Looping { get; set; }
        public virtual global::System.Action Pause { get; set; }
        public virtual void Play() { }
        public virtual void Resume() { }
        public virtual global::Monosyne.AudioPlayers.PlayerState State { get; set; }
        public virtual global::System.Action Stop { get; set; }
        public virtual float Volume { get; set; }
    }
}
