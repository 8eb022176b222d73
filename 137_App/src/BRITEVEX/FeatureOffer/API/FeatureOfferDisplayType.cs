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
        PopupGeneral = Popup
    }
}
