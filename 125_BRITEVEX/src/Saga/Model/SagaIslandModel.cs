/*
 * Immutable island state: steps, total points, asset, expiration and feature key. Step lookups
 * scan the array linearly and return SagaStepModel.Empty instead of null when nothing matches, so
 * callers can read fields without null checks.
 */
using System;
using System.Linq;
using Core.Utils;
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Model
{
	public class SagaIslandModel
	{
		public readonly SagaStepModel[] Steps;
		public readonly int TotalSagaPoints;
		public readonly string AssetId;
		public readonly DateTime Expiration;
		public readonly string FeatureKey;

		public SagaIslandModel(SagaStepModel[] steps, int totalSagaPoints, string assetId, DateTime expiration, string featureKey)
		{
			Steps = steps;
			TotalSagaPoints = totalSagaPoints;
			AssetId = assetId;
			Expiration = expiration;
			FeatureKey = featureKey;
		}

		/// <summary>
		/// Empty's Expiration is the UtcNow taken at type initialization, not a fixed sentinel.
		/// </summary>
		public static readonly SagaIslandModel Empty = new SagaIslandModel(Array<SagaStepModel>.Empty, 0, String.Empty, DateTime.UtcNow, String.Empty);

		public SagaStepModel GetStepById(string stepId)
		{
			return Steps.FirstOrDefault(s => s.StepId == stepId) ?? SagaStepModel.Empty;
		}

		public SagaStepModel GetExitStep()
		{
			// If several Exit steps exist, the first in the array is returned.
			return Steps.FirstOrDefault(s => s.Type == SagaIslandStepType.Exit) ?? SagaStepModel.Empty;
		}
	}
}
