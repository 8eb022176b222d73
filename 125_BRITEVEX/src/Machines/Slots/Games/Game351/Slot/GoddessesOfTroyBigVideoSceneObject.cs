/*
 * Scene object that plays the big-symbol video for a super stack. On a first Start it attaches
 * itself under the video placeholder, aligns its transform to the placeholder and sends the frame
 * holder a state event built from the stack's icon, position and size. Stop returns the frame
 * holder to "default". The video file name comes from the stack's icon id, and the root passed in
 * serves as both the base root and the frame holder.
 */
using Monosyne.Content;
using Monosyne.Models;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;

namespace BRITEVEX.Machines.Slots.Games.Game351.Slot
{
    public class GoddessesOfTroyBigVideoSceneObject : AbstractBigVideoSceneObject
    {
        private const string VideoNameTemplate = "big_video_{0}_1.bik";
        private const string FrameStateTemplate = "icon_{0}_{1}_{2}_{3}_{4}";
        private readonly ControlNode _videoFrameholder;

        public GoddessesOfTroyBigVideoSceneObject(ControlNode root, IHierarchicContentManager resourceManager) : base(root, resourceManager)
        {
            _videoFrameholder = root;
        }

        public override void Start(BigVideoParameters parameters)
        {
            if (Parent == null)
            {
                SuperStackDescription superStack = parameters.SuperStack;

                VideoPlaceholder.AddChild(this);
                TransformModel.CalculateWorldParams(VideoPlaceholder.TransformModel);                
                TransformModel.Position = Monosyne.Vector2D.Zero;
                TransformModel.Origin = Monosyne.Vector2D.Zero;
                // An icon 3 stack at column 1, row 0, one wide and three high yields the event
                // "icon_3_1_0_1_3".
                _videoFrameholder.PostStateMachineEvent(string.Format(FrameStateTemplate, superStack.IconId, superStack.Position.X, superStack.Position.Y, superStack.Size.Width, superStack.Size.Height));
            }
            else
            {
                Stop();
            }
            TransformModel.Position = Monosyne.Vector2D.Zero;
            base.Start(parameters);
        }

        public override void Stop(BigVideoParameters parameters)
        {
            _videoFrameholder.PostStateMachineEvent("default");
            base.Stop(parameters);
        }

        protected override string GetVideoName(BigVideoParameters parameters)
        {
            // Icon 4 gives "big_video_4_1.bik".
            return string.Format(VideoNameTemplate, parameters.SuperStack.IconId);
        }
    }
}
