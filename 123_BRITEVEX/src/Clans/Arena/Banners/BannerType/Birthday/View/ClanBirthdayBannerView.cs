/*
 * Scene-backed view of the birthday banner. InitializeComponents looks up the scene nodes by id.
 * The constructor then attaches a cached web image to the background holder and prepares the
 * plural text resolver from the view's art. The setters fill in the image, the clan name and a
 * plural-aware years line, and Disposing is raised when the view is disposed explicitly.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.View
{
  [SceneResource("Clans/BirthdayBanner/sceneBirthdayBanner.object")]
  public class ClanBirthdayBannerView : UIControlV3, IClanBirthdayBannerView
  {
    /// <summary>
    /// Its {0} slot lines up with the suffixes one, two, few, many, other and zero of the text
    /// nodes looked up in InitializeComponents.
    /// </summary>
    private const string PluralTemplate = "text_plural_day_{0}";
    private readonly IPluralTextResolver _textResolver;
    private readonly WebImageCachedNode _bannerBackgroundImage;

    public AbstractNode Content => this;
    public event Action Disposing = delegate {};

    public ClanBirthdayBannerView(ContainerNode rootNode, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader, IPluralTextResolver textResolver)
      : base(rootNode, contentManager)
    {
      _textResolver = textResolver.InitFromArt(this, PluralTemplate);
      // Relies on InitializeComponents having assigned _bgHolder before this body runs, since that
      // is the only place it is set.
      _bannerBackgroundImage = new WebImageCachedNode(_bgHolder.Game, webImageLoader);
      _bgHolder.AddChild(_bannerBackgroundImage);
    }

    public void SetBackgroundImageUrl(string url)
    {
      // A null or empty URL leaves the background untouched; otherwise the load is started without
      // waiting for it.
      if (!string.IsNullOrEmpty(url))
      {
        _bannerBackgroundImage.LoadAsync(url, nameof(ClanBirthdayBannerView));
      }
    }

    public void SetClanName(string text)
    {
      _clanNameTxt.TextRenderer.Text = text;
    }
    
    public void SetBirthdayYears(int years)
    {
      // The resolver picks a format string for this count, and the count is then substituted into
      // that string's {0} slot.
      _birthdayTxt.TextRenderer.Text = string.Format(_textResolver.Resolve(years), years);
    }

    protected override void Dispose(bool disposing)
    {
      // Subscribers are notified only on explicit disposal, and before the base class tears the
      // node down.
      if (disposing)
      {
        Disposing();
      }
      
      base.Dispose(disposing);
    }

    protected override void InitializeComponents()
    {
      _bgHolder = _sceneObject.FindById<ControlNode>("BgHolder");
      _titelTxt2 = _sceneObject.FindById<BitmapTextNode>("titelTxt2");
      _texts = _sceneObject.FindById<ControlNode>("texts");
      _birthdayTxt = _sceneObject.FindById<BitmapTextNode>("birthdayTxt");
      _clanNameTxt = _sceneObject.FindById<BitmapTextNode>("clanNameTxt");
      _titelTxt1 = _sceneObject.FindById<BitmapTextNode>("titelTxt1");
      _text_plural_day_one = _texts.FindById<BitmapTextNode>("text_plural_day_one");
      _text_plural_day_other = _texts.FindById<BitmapTextNode>("text_plural_day_other");
      _text_plural_day_many = _texts.FindById<BitmapTextNode>("text_plural_day_many");
      _text_plural_day_few = _texts.FindById<BitmapTextNode>("text_plural_day_few");
      _text_plural_day_two = _texts.FindById<BitmapTextNode>("text_plural_day_two");
      _text_plural_day_zero = _texts.FindById<BitmapTextNode>("text_plural_day_zero");

      base.InitializeComponents();
    }  
	  
    public ControlNode _bgHolder;
    public BitmapTextNode _titelTxt2;
    public ControlNode _texts;
    public BitmapTextNode _birthdayTxt;
    public BitmapTextNode _clanNameTxt;
    public BitmapTextNode _titelTxt1;
    public BitmapTextNode _text_plural_day_one;
    public BitmapTextNode _text_plural_day_other;
    public BitmapTextNode _text_plural_day_many;
    public BitmapTextNode _text_plural_day_few;
    public BitmapTextNode _text_plural_day_two;
    public BitmapTextNode _text_plural_day_zero;
    
    /// <summary>
    /// These accessors expose the art's text for each plural form, read from the nodes found in
    /// InitializeComponents.
    /// </summary>
    public string TextPluralDayOneText => _text_plural_day_one.GetVisualText();
    public string TextPluralDayOtherText => _text_plural_day_other.GetVisualText();
    public string TextPluralDayManyText => _text_plural_day_many.GetVisualText();
    public string TextPluralDayFewText => _text_plural_day_few.GetVisualText();
    public string TextPluralDayTwoText => _text_plural_day_two.GetVisualText();
    public string TextPluralDayZeroText => _text_plural_day_zero.GetVisualText();
  }
}
