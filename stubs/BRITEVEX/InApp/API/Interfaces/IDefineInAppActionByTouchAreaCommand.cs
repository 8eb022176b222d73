// Stand-in for the in-app API's command contract (BRITEVEX.InApp.API.Interfaces.IDefineInAppActionByTouchAreaCommand),
// implemented by 056: which call to action of a message with several buttons a touch hit.
using BRITEVEX.InApp.API.Model;
using Monosyne;

namespace BRITEVEX.InApp.API.Interfaces
{
    public interface IDefineInAppActionByTouchAreaCommand
    {
        /// <summary>The 1-based index of the call to action hit; the message takes that action.</summary>
        int Execute(UserMessageModel messageModel, Rectangle targetRectangle, Point touchPoint, bool isVertical = false);
    }
}
