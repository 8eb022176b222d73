/*
 * Holds an autospin count. The default value, UntilBonus, has _isValue false, so SpinUntilBonus is
 * true and Value is 0.
 */
namespace BRITEVEX.Machines.Slots.Components.Autospins
{
	public struct AutoSpinValue
	{
		private readonly bool _isValue;
		public int Value;

		public static readonly AutoSpinValue UntilBonus;

		public bool SpinUntilBonus
		{
			get
			{
				return !_isValue;
			}
		}

		public AutoSpinValue(int value)
		{
			Value = value;
			_isValue = true;
		}

		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
