/*
 * Places and names the big video shown over a super stack. Start attaches the object to the video
 * placeholder on first use, or stops the running video when it is already attached. It then
 * positions the video and calls the base start. GetVideoName picks the file from the stack's icon
 * and width.
 */
using System;
using Monosyne.Models;
using System.Linq;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.BigVideo;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{
    public class SilverLionBigVideoSceneObject : AbstractBigVideoSceneObject
    {
        private const string HighVideoNameTemplate = "big_video_{0}_{1}_1.bik";
        private const string LowVideoNameTemplate = "big_video_{0}_1.bik";

        public SilverLionBigVideoSceneObject(AbstractNode rootScene, IHierarchicContentManager resourceManager, Vector2D symbolSize, Vector2D slotSize) : base(rootScene, resourceManager)
        {
            _symbolSize = symbolSize;
            _slotSize = slotSize;
        }

        public override void Start(BigVideoParameters parameters)
        {
            if (Parent == null)
                VideoPlaceholder.AddChild(this);
            else
                Stop();

            // x is the stack's column times symbol width plus half of stack width minus video
            // width; y comes out 0 because both heights are the slot height. Example: symbol width
            // 200, column 1, width 3, video width 500 gives 200 + (600 - 500) / 2 = 250.
            TransformModel.Position = GetCenterizedPosition(new Vector2D(parameters.SuperStack.Size.Width * _symbolSize.X, _slotSize.Y), new Vector2D(VideoSize.X, _slotSize.Y)) + new Vector2D(parameters.SuperStack.Position.X * _symbolSize.X, 0.0f);

            base.Start(parameters);
        }
        private static Vector2D GetCenterizedPosition(Vector2D slotRegionSize, Vector2D videoSize)
        {
            return (slotRegionSize - videoSize) * 0.5f;
        }

        protected override string GetVideoName(BigVideoParameters parameters)
        {
            // Icon 3 with width 2 gives big_video_3_2_1.bik; a non-high icon such as 8 ignores the
            // width and gives big_video_8_1.bik.
            return string.Format(SilverLionUtils.HighIcons.Contains(parameters.SuperStack.IconId) ? HighVideoNameTemplate : LowVideoNameTemplate, parameters.SuperStack.IconId, parameters.SuperStack.Size.Width);
        }

        private readonly Vector2D _symbolSize;
        private readonly Vector2D _slotSize;
    }
}
