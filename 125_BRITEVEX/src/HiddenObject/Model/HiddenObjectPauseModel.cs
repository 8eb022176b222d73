/*
 * Pause data from the server: payment page flag, booster count and duration. The parameterless
 * constructor makes a placeholder marked IsEmpty with zeros. The DTO constructor leaves IsEmpty
 * false and needs a non-null DTO.
 */
namespace BRITEVEX.HiddenObject.Model
{
    using BRITEVEX.HiddenObject.Api.Dto;

    public class HiddenObjectPauseModel
    {
        public bool PaymentPageAvailable;
        public int Boosters;
        public long Duration;

        public bool IsEmpty;

        public HiddenObjectPauseModel()
        {
            IsEmpty = true;
        }

        public HiddenObjectPauseModel(HiddenObjectPauseDto dto)
        {
            PaymentPageAvailable = dto.paymentPageAvailable;
            Boosters = dto.boosters;
            Duration = dto.duration;
        }
    }
}
