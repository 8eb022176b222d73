namespace BRITEVEX.FeatureOffer.API
{
    public enum FeatureOfferDisplayType
    {
        Default,
        Undefined,
        Rolling,
        Regular,
        Immediate,
        Priority,
        Single,
        Unknown,
        AboveUI,
        AboveUIAndImmediately,
        Popup,
        PopupGeneral = Popup,
        /// <summary>094's extra picks gems offer, shown over the game.</summary>
        Modal,
    }
}
