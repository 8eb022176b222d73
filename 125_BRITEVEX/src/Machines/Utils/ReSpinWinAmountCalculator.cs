/*
 * Adds the response's initial re-spin win to its current win amount.
 */
namespace BRITEVEX.Machines.Utils {
  using BRITEVEX.Machines.Networking.Model;

  public static class ReSpinWinAmountCalculator {
    public static double CalculateWithInitialAmount(SpinResponseEx response) {
      return response.WinAmount + response.InitialReSpinWinAmount;
    }
  }
}
