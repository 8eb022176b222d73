// The program's size of the view reels a fake reel set fills
// (BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.ViewReelsSize), written from its callers: the reels
// across and the rows shown.
namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public class ViewReelsSize
    {
        public ViewReelsSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }
}
