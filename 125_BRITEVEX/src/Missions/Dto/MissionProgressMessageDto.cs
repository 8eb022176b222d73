/*
 * Holds a mission progress message's lane, current task, progress, status, event count and event
 * timestamp.
 */
using System;
using SF.Common.Dto;

namespace BRITEVEX.Missions.Dto
{
	public class MissionProgressMessageDto : IDto
	{
		public String laneId;
		public string currentTaskId;
		public double progress;
		public string status;
		public int events;
		public long eventsTimestamp;
	}
}
