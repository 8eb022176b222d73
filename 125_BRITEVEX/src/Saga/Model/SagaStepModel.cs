/*
 * Immutable step on an island: id, linked step ids, type, status, data and layout. The derived
 * flags read StepData.Points and Type, so StepData must not be null; Empty supplies the Empty
 * model of each part.
 */
using Core.Utils;
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Model
{
	public class SagaStepModel
	{
		public SagaStepModel(string stepId, string[] stepLinks, SagaIslandStepType type, SagaIslandStepStatus status, SagaStepDataModel stepData, SagaIslandStepConfigurationModel stepConfigurationModel)
		{
			StepId = stepId;
			StepLinks = stepLinks;
			Type = type;
			Status = status;
			StepData = stepData;
			StepConfiguration = stepConfigurationModel;
		}

		public readonly string StepId;
		public readonly string[] StepLinks;
		public readonly SagaIslandStepType Type;
		public readonly SagaIslandStepStatus Status;
		public readonly SagaStepDataModel StepData;
		public readonly SagaIslandStepConfigurationModel StepConfiguration;

		/// <summary>
		/// True only when a positive goal is met or exceeded: 10 of 10 is true, 9 of 10 is false,
		/// and 0 of 0 is false because Goal is 0.
		/// </summary>
		public bool MaxCurrencyReached
		{
			get
			{
				return (StepData.Points.Amount >= StepData.Points.Goal) && StepData.Points.Goal > 0;
			}
		}

		public bool IsMandatoryPrize
		{
			get
			{
				return this.Type == SagaIslandStepType.MandatoryPrize;
			}
		}
		/// <summary>
		/// DashPrize is the type reported as a jackpot prize.
		/// </summary>
		public bool IsJackpotPrize
		{
			get
			{
				return this.Type == SagaIslandStepType.DashPrize;
			}
		}

		public static readonly SagaStepModel Empty = new SagaStepModel(string.Empty, Array<string>.Empty, SagaIslandStepType.Unknown, SagaIslandStepStatus.Unknown, SagaStepDataModel.Empty, SagaIslandStepConfigurationModel.Empty);
	}
}
