namespace BRITEVEX.ChoosePromo.API.Dto
{
    /// <summary>
    /// A poll: its options, how many the player may pick, whether the player already voted and whether the game may
    /// choose for the player; its images come from the dynamic assets under assetId, else from data and the options.
    /// </summary>
    public class PollConfigDto
    {
        public string id;
        public string assetId;
        public ChoiceVariantDto[] choices;
        public int choicesLimit;
        public bool hasVoted;
        public bool hasDefaultChoices;
        public PollDataDto data;
    }
}
