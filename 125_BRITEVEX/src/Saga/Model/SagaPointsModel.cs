/*
 * Points earned toward a goal.
 */
namespace BRITEVEX.Saga.Model
{
	public class SagaPointsModel
	{
		public SagaPointsModel(int amount, int goal)
		{
			Amount = amount;
			Goal = goal;
		}

		public readonly int Amount;
		public readonly int Goal;

		/// <summary>
		/// Goal minus Amount; it goes negative once Amount passes Goal, e.g. 12 of 10 gives -2.
		/// </summary>
		public int Left
		{
			get
			{
				return (Goal - Amount);
			}
		}

		public static readonly SagaPointsModel Empty = new SagaPointsModel(0, 0);
	}
}
