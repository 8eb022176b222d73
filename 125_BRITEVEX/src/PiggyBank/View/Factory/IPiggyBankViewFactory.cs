using BRITEVEX.PiggyBank.View.Indicator;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PiggyBank.View.Factory
{
	/// <summary>
	/// Factory to create piggy bank views
	/// </summary>
	public interface IPiggyBankViewFactory
	{
		/// <summary>
		/// Both factory methods take a stop token so view creation can be abandoned, for example on
		/// shutdown or navigation away.
		/// </summary>
		Task<PiggyBankViewFactoryResult> CreatePiggyView(CancellationToken stopToken);

		Task<PiggyIndicatorViewFactoryResult> CreatePiggyIndicator(CancellationToken stopToken);
	}
}
