/*
 * Deserialized wrapper holding an array of progress info DTOs.
 */
namespace BRITEVEX.PickGame.Model.Dto {
	public class PickGameAllProgressesInfoDto
	{
		public PickGameProgressInfoDto[] progressInfoList;
	}
}
