namespace BRITEVEX.PersonalOffers.API.Requests
{
    /// <summary>A trigger sent to the personal offers service: the trigger's id.</summary>
    public class PersonalOfferTriggerRequest
    {
        public PersonalOfferTriggerRequest(int triggerId)
        {
            TriggerId = triggerId;
        }

        public int TriggerId { get; }
    }
}
