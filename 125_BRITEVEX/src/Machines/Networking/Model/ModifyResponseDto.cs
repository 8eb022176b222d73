using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Components.Composite.Contracts;

namespace BRITEVEX.Machines.Networking.Model
{
    /// <summary>
    /// Collects optional changes to a reply; a null member means that part is left unchanged.
    /// </summary>
    public class ModifyResponseDto
    {
		public ModifyFreeSpin ModifyFreeSpinData;
		public ModifyFeature ModifyFeatureData;
		public ModifyWinAmount ModifyWinAmountData;
		public ModifyCoinGrabStart ModifyCoinGrabStartData;
		public bool ResetIsBonusOnExit;
		public bool ResetSticky;
	}
	
	/// <summary>
	/// Part of ModifyResponseDto
	/// </summary>
	public class SkipFreeSpins: ModifyFreeSpin
	{		
		/// <summary>
		/// Zero count, mode and initial win, keeping only the free-spins amount.
		/// </summary>
		public SkipFreeSpins(double freeSpinsAmount) : base(0, 0, 0.0, freeSpinsAmount)
		{
		}
	}

	/// <summary>
	/// Part of ModifyResponseDto
	/// </summary>
	public class ReplaceFreeSpins : ModifyFreeSpin
	{		
		public ReplaceFreeSpins(int count, int modeId, double initialFsWinAmount, double freeSpinsAmount, double externalGameWonAmount = 0.0)
			: base(count, modeId, initialFsWinAmount, freeSpinsAmount, externalGameWonAmount)
		{
		}

		/// <summary>
		/// The form FreeSpinsRewardComponent uses: count and mode only; the amounts it doesn't pass are zero.
		/// </summary>
		public ReplaceFreeSpins(int count, int modeId) : this(count, modeId, 0.0, 0.0)
		{
		}
	}

	/// <summary>
	/// Part of ModifyResponseDto
	/// </summary>
	public class ModifyFreeSpin : IModifyFreeSpinsDtoFactory
	{
		public readonly int Count;
		public readonly int ModeId;
		public readonly double InitialFsWinAmount;
		public readonly double FreeSpinsAmount;
		public readonly double ExternalGameFsAmount;
		public readonly int Multiplier;
		public readonly int MultiplierResourceId;

		/// <summary>
		/// multiplierResourceId (458: 0) is a form the machines call; it is stored only (nothing reads it).
		/// </summary>
		public ModifyFreeSpin(int count, int modeId, double initialFsWinAmount, double freeSpinsAmount, double externalGameFsAmount = 0.0, int multiplier = 0, int multiplierResourceId = 0)
		{
			MultiplierResourceId = multiplierResourceId;
			Count = count;
			ModeId = modeId;
			InitialFsWinAmount = initialFsWinAmount;
			FreeSpinsAmount = freeSpinsAmount;
			ExternalGameFsAmount = externalGameFsAmount;
			Multiplier = multiplier;
		} 

		/// <summary>
		/// Added (machine 480's callers): no free spins amount, as ReplaceFreeSpins(count, modeId) gives none.
		/// </summary>
		public ModifyFreeSpin(int count, int modeId, double initialFsWinAmount = 0.0) : this(count, modeId, initialFsWinAmount, 0.0)
		{
		}

		/// <summary>
		/// The instance acts as its own factory and ignores the responses passed to it.
		/// </summary>
		public ModifyFreeSpin CreateModifyFreeSpinsDto(CommonResponse bonusResponse, SpinResponseEx slotCurrentResponse,
			SpinResponseEx slotPreviousResponse)
		{
			return this;
		}
	}

	/// <summary>
	/// Part of ModifyResponseDto
	/// </summary>
	public class ModifyFeature
	{
		public readonly NreFeaturesTrigger[] FeatureTriggers;
		public readonly NreFeatureState[] FeatureStates;

		public ModifyFeature(NreFeaturesTrigger[] nreFeatureTriggers, NreFeatureState[] nreFeatureStates)
		{
			FeatureTriggers = nreFeatureTriggers;
			FeatureStates = nreFeatureStates;
		}
	}

	/// <summary>
	/// Part of ModifyResponseDto
	/// </summary>
	public class ModifyWinAmount
	{
		public readonly double WinAmount;

		public ModifyWinAmount(double winAmount)
		{
			WinAmount = winAmount;
		}
	}

	/// <summary>
	/// Part of ModifyResponseDto
	/// </summary>
	public class ModifyCoinGrabStart
	{
		public readonly object[] RestoredIconsIndexes;

		public ModifyCoinGrabStart(object[] restoredIconsIndexes)
		{
			RestoredIconsIndexes = restoredIconsIndexes;
		}
	}
}
