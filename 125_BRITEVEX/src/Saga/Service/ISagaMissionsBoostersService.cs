/*
 * Saga boosters service with a Boosters property, an asynchronous GetBoosters fetch, and a
 * BoostersUpdated event with no arguments.
 */
using BRITEVEX.MissionsBoosters.API.Model;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Saga.Service
{
	public interface ISagaMissionsBoostersService
	{
		event Action BoostersUpdated;

		MissionsBoosterModel[] Boosters { get; }

		Task<MissionsBoosterModel[]> GetBoosters();
	}
}
