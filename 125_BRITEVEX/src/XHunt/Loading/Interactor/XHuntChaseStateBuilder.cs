/*
 * Builds the runtime chase state from the DTO and the config already built from that same DTO. The
 * expiry is fixed as the current UTC time plus the remaining time, and each milestone is marked
 * reached or not from the current steps.
 */
using System;
using System.Collections.Generic;
using SF.Common.Time;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Loading.Interactor
{
    public class XHuntChaseStateBuilder : IXHuntChaseStateBuilder
    {
        private readonly IDateTimeService _dateTimeService;

        public XHuntChaseStateBuilder(IDateTimeService dateTimeService)
        {
            _dateTimeService = dateTimeService;
        }

        public XHuntChaseState Build(XHuntChaseDto dto, XHuntChaseConfig config)
        {
            var milestones = BuildMilestones(dto, config);
            // Negative remaining time is clamped to zero, so an already-expired chase gets an
            // expiry of now rather than a time in the past.
            var remainingTimeMs = Math.Max(0f, dto.remainingTimeMs);
            var expireDate = _dateTimeService.UtcNow() + TimeSpan.FromMilliseconds(remainingTimeMs);
            return new XHuntChaseState(dto.steps, dto.hasPass, expireDate, milestones, config);
        }

        private IReadOnlyList<XHuntChaseMilestoneState> BuildMilestones(XHuntChaseDto dto, XHuntChaseConfig chaseConfig)
        {
            var list = new List<XHuntChaseMilestoneState>();
            // Milestones are paired with configs by index, so the config must come from this same
            // DTO with the same order and count. With steps 10, a milestone requiring 10 is
            // reached and one requiring 11 is not.
            for (var i = 0; i < dto.milestones.Length; i++)
            {
                var mDto = dto.milestones[i];
                var mConfig = chaseConfig.Milestones[i];
                var milestone = new XHuntChaseMilestoneState(dto.steps >= mDto.stepsRequired, mConfig);
                list.Add(milestone);
            }
            return list;
        }
    }
}
