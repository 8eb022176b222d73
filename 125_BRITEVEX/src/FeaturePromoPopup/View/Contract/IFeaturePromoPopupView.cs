/*
 * Disposable promo popup view that takes a text dictionary with an int amount, and a background
 * image read from a stream.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.FeaturePromoPopup.View.Contract {
    public interface IFeaturePromoPopupView : IDisposable {
        void SetTexts(Dictionary<string, string> texts, int amount);

        void SetDynamicBackground(Stream imageStream);
    }
}
