/*
 * Places count reward icons on an elliptical arc centred on -90 degrees and returns each point
 * with a tilt in degrees. The ellipse radii are half of width and half of height.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Utils;

namespace BRITEVEX.Saga.View.World
{
	public static class SagaRewardsAligner
	{
		public static SagaRewardPosition[] GetPositions(int angle, int count, float width, float height, int tension)
		{
			// Integer division splits the arc into count + 1 gaps, so no icon sits at either end.
			// With angle 180 and count 2, step is 60 and the points fall at -120 and -60 degrees.
			var step = angle / (count + 1);
			var result = new List<SagaRewardPosition>();
			for (var i = 0; i < count; i++)
			{
				var reward = new SagaRewardPosition();
				var position = ToPolarEllipse((MathHelper.ToRadians(step * (i + 1)- (90f + (angle / 2f)))), width / 2, height / 2);
				reward.Position = position;
				var vector = new Vector2D(0, tension);
				reward.Angle = MathHelper.ToDegrees(Vector2D.Angle(ref position, ref vector) - (float)Math.PI / 2);
				result.Add(reward);
			}
			return result.ToArray();
		}

		private static Vector2D ToPolarEllipse(float angle, float w, float h)
		{
			return new Vector2D((float)(w * Math.Cos(angle)), (float)(h * Math.Sin(angle)));
		}

		public class SagaRewardPosition
		{
			public Vector2D Position;
			public float Angle;
		}
	}
}
