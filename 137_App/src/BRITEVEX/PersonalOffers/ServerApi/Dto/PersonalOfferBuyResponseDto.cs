namespace BRITEVEX.PersonalOffers.ServerApi.Dto
{
    /// <summary>The personal offers service's answer to a bought offer: "OK" once it has verified and granted it.</summary>
    public class PersonalOfferBuyResponseDto
    {
        public string result;
    }
}
