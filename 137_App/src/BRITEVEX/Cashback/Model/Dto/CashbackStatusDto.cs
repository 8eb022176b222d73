namespace BRITEVEX.Cashback.Model.Dto
{
    /// <summary>
    /// The cashback server's answer to users/v2/status: how the in-slot panel shows the player's cashbacks (a
    /// CashbackPanelType name) and the status of each cashback the player has.
    /// </summary>
    public class CashbackStatusDto
    {
        public string panelType;
        public CashbackStatusItemDto[] statuses;
    }
}
