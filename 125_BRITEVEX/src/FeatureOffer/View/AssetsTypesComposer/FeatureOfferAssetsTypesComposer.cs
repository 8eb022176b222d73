namespace BRITEVEX.FeatureOffer.View.AssetsTypesComposer {
  /// <summary>
  /// List of all asset types and lists of assets for each offer type.
  ///
  /// Format: offer_item_2_size
  ///
  /// Examples:
  /// background
  /// offer_item_1
  /// offer_item_2
  ///
  /// *Offers*
  /// Decoy
  /// Double
  /// Hint
  ///
  /// </summary>
  public static class FeatureOfferAssetsTypesComposer {
    #region Types
    public const string Background = "background";

    /// <summary>
    /// The constant names are zero-based while the asset ids are one-based. For example, OfferItem0
    /// is "offer_item_1".
    /// </summary>
    public const string OfferItem0 = "offer_item_1";
    public const string OfferItem1 = "offer_item_2";
    public const string OfferItem2 = "offer_item_3";
    /// <summary>
    /// Decoy offers use the background plus three item images.
    /// </summary>
    public static readonly string[] DecoyOfferMediaAssetsList = {
      Background,
      OfferItem0,
      OfferItem1,
      OfferItem2
    };
    /// <summary>
    /// Double offers use the background plus only the first two item images.
    /// </summary>
    public static readonly string[] DoubleOfferAssetsList = {
      Background,
      OfferItem0,
      OfferItem1
    };

    public const string OfferItem0Size = "offer_item_1_size";
    public const string OfferItem1Size = "offer_item_2_size";
    public const string OfferItem2Size = "offer_item_3_size";
    /// <summary>
    /// Decoy text assets hold one size value per item, in the same order as the item images.
    /// </summary>
    public static readonly string[] DecoyOfferTextAssetsList = {
      OfferItem0Size,
      OfferItem1Size,
      OfferItem2Size
    };

    public static readonly string[] HintOfferAssetsList = {
      Background
    };
    #endregion
  }
}
