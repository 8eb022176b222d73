/*
 * Maps each server collision record to one path checkpoint in the same order, pairing x/y into
 * Position and speedX/speedY into Speed.
 */
using BRITEVEX.Pachinko.Model.Path;
using Monosyne;
using System.Linq;

namespace BRITEVEX.Pachinko.Simulation.Model.Builder
{
	public class PachinkoCheckPointBuilder
	{
		public PachinkoPathCheckPoint[] Build(PachinkoCollisionDto[] collisionsDto)
		{
			return collisionsDto.Select(dto => new PachinkoPathCheckPoint
			{
				PinId = dto.pinId,
				Position = new Vector2D(dto.x, dto.y),
				Speed = new Vector2D(dto.speedX, dto.speedY),
				Time = dto.time
			}).ToArray();
		}
	}
}
