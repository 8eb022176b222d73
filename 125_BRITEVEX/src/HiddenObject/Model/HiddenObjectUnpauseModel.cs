/*
 * Unpause data from the server: time left and hints. The parameterless constructor gives an
 * IsEmpty placeholder with zeros, and the DTO constructor needs a non-null DTO.
 * HiddenObjectRoundModel.UpdateModel reads TimeLeft as milliseconds.
 */
namespace BRITEVEX.HiddenObject.Model
{
    using BRITEVEX.HiddenObject.Api.Dto;

    public class HiddenObjectUnpauseModel
    {
        public float TimeLeft { get; }
        public int Hints { get; }
        public bool IsEmpty { get; }

        public HiddenObjectUnpauseModel()
        {
            IsEmpty = true;
        }

        public HiddenObjectUnpauseModel(HiddenObjectUnpauseDto dto)
        {
            TimeLeft = dto.timeLeft;
            Hints = dto.hints;
        }
    }
}
