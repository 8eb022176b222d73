/*
 * Immutable outcome of a finished mini game: whether to share, an optional win amount, an error
 * flag and the last bonus and scatter responses. Only isShare is required; the rest default to
 * null or false.
 */
using BRITEVEX.GameNRE.Model;

using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.MiniGames.Infra
{
  public class MiniGameResult
  {
    public readonly bool IsShare;

    public readonly bool IsError;

    public readonly double? WinAmount;

    public readonly CommonResponse LastBonusResponse;

    public readonly SpinMiniGameWinResponse LastScatterResponse;

    public MiniGameResult(
      bool isShare,
      double? winAmount = null,
      bool isError = false,
      CommonResponse lastBonusResponse = null,
      SpinMiniGameWinResponse lastScatterResponse = null)
    {
      IsShare = isShare;
      WinAmount = winAmount;
      IsError = isError;
      LastBonusResponse = lastBonusResponse;
      LastScatterResponse = lastScatterResponse;
    }
  }
}
