/*
 * EvroTec purchase kinds, pairing FunTime or GameMania with FunPoints, Gems or Upgrade.
 */
namespace BRITEVEX.InGameStore.Model.EvroTec {
	public enum EvroTecPurchaseTypeEnum {
		FunTimeFunPoints,
		FunTimeGems,
		FunTimeUpgrade,
		GameManiaFunPoints,
		GameManiaGems,
		GameManiaUpgrade
	}
}
