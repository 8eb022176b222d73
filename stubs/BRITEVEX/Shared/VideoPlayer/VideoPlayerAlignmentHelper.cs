// Stand-in for the framework's video alignment helper (BRITEVEX.Shared.VideoPlayer.VideoPlayerAlignmentHelper): the size a
// video is decoded at for the area it is shown in (the projection, scaled by how much of the video is to be seen), the scale
// that fills that area with the video, and the video's node scaled and centred on the area.
using System;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Shared.VideoPlayer
{
    public static class VideoPlayerAlignmentHelper
    {
        public static Size CalculateVideoTextureLimits(RectangleF projection, float videoVisibleScaleCoefficient)
        {
            return new Size(projection.Width * videoVisibleScaleCoefficient, projection.Height * videoVisibleScaleCoefficient);
        }

        /// <summary>The scale at which the video covers the area; 1 for a video of no size.</summary>
        public static float CalcVideoScaleFactor(RectangleF projection, Size videoSize, float videoVisibleScaleCoefficient)
        {
            if (videoSize.Width <= 0 || videoSize.Height <= 0)
                return 1f;
            return Math.Max(projection.Width / videoSize.Width, projection.Height / videoSize.Height) * videoVisibleScaleCoefficient;
        }

        public static void ConfigureVideoObject(AbstractNode videoNode, Size videoSize, RectangleF projection, float scaleFactor)
        {
            videoNode.TransformModel.Scale = new Vector2D(scaleFactor, scaleFactor);
            var middle = projection.GetMidpoint();
            videoNode.TransformModel.Position = new Vector2D(middle.X - videoSize.Width * scaleFactor / 2f,
                middle.Y - videoSize.Height * scaleFactor / 2f);
        }
    }
}
