namespace BRITEVEX.PersonalOffers.ServerApi.Dto
{
    /// <summary>The personal offers service's answer to a trigger: whether it made a new offer, and the active offers.</summary>
    public class PersonalOffersResponseDto
    {
        public bool triggered;
        public PersonalOfferDto[] offers;
    }
}
