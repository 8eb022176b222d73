/*
 * Alternative ways of reading a free-spin win total from a spin response.
 */
namespace BRITEVEX.Machines.Utils {
  using System;

  using BRITEVEX.Machines.Networking.Model;

  public static class FreeSpinWinAmountCalculator {
    public static Double CalculateDefault(SpinResponseEx response) {
      return response.FreeSpinsAmount;
    }

    public static Double CalculateWithInitialAmount(SpinResponseEx response) {
      return response.FreeSpinsAmount + response.InitialFsWinAmount;
    }

    public static Double CalculateWithInitialAmountAndFloor(SpinResponseEx response) {
      // 10.5 free-spin amount plus 2.75 initial amount gives 13.25, which floors to 13.
      return Math.Floor(CalculateWithInitialAmount(response));
    }

    public static Double CalculateWithAccumulatedWinAmount(SpinResponseEx response) {
      return response.AllWins.AccumulatedWinAmount;
    }
  }
}
