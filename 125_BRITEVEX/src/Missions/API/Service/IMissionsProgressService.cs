/*
 * Declares events that report a mission rule's progress and its completion, each carrying a
 * RuleProgressModel; the service is disposable.
 */
using System;
using Melretix.Missions.Dtos.Milestones;
using SF.Common.Utils;
using Messaging;
using BRITEVEX.Missions.Dto;

namespace BRITEVEX.Missions.API.Service
{
	public interface IMissionsProgressService : IDisposableType
	{
	    event Action<Models.RuleProgressModel> MissionRuleProgressedEvent;

        event Action<Models.RuleProgressModel> MissionRuleCompleted;
    }
}
