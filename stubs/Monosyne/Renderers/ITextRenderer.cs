// Stand-in for the Monosyne engine's text renderer (Monosyne.Renderers.ITextRenderer): what a text node draws; it
// keeps the text set on it (telling each change), cut to MaxLength characters when a limit is set (0: none), and the
// glyphs it draws with (its own font's until another font's are given to it), its alignment, and its
// watermark.
namespace Monosyne.Renderers
{
    public interface ITextRenderer
    {
        string Text { get; set; }

        /// <summary>The text as a whole number (125/Saga's download percent): setting it sets the text.</summary>
        int Number
        {
            get => int.TryParse(Text, out var number) ? number : 0;
            set => Text = value.ToString();
        }

        int MaxLength { get; set; }

        /// <summary>The text's format as the scene gives it (the text when none was set).</summary>
        string Format { get; set; }

        /// <summary>The text shown while the line is empty (only kept).</summary>
        string Watermark { get; set; }

        /// <summary>The bounds of the text drawn (nothing is drawn here: none).</summary>
        Rectangle TextBounds { get; }

        /// <summary>Where the text lines up in its box.</summary>
        HAlignment HorizontalAlignment { get; set; }

        /// <summary>Where the text lines up in its box from top to bottom (only kept).</summary>
        VAlignment VerticalAlignment { get; set; }

        /// <summary>Raised with the new text when it changes.</summary>
        event System.Action<string> TextChanged;

        /// <summary>The glyphs of the font it draws with.</summary>
        Monosyne.Glyph.AbstractGlyphMap GlyphMap { get; set; }

        /// <summary>The size the text is drawn at (nothing is drawn here: the size of its bounds).</summary>
        void GetDrawingSize(out Size size);
        /// <summary>How the text fills its box (only kept).</summary>
        StretchMode StretchMode { get; set; }

        /// <summary>Whether the text is only shrunk, only grown, or both, to fill its box (only kept).</summary>
        StretchDirection StretchDirection { get; set; }

        /// <summary>The box the text is drawn in (only kept).</summary>
        Size Size { get; set; }

        /// <summary>What turns the text's markup into what is drawn (only kept).</summary>
        SF.Common.UI.Utilities.AbstractMarkupCreator MarkupCreator { get; set; }
    }

    public class TextRenderer : ITextRenderer
    {
        public SF.Common.UI.Utilities.AbstractMarkupCreator MarkupCreator { get; set; }

        public StretchMode StretchMode { get; set; }

        public StretchDirection StretchDirection { get; set; }

        public Size Size { get; set; }

        private string _text = string.Empty;
        private int _maxLength;

        public string Text
        {
            get => _text;
            set
            {
                var text = Cut(value);
                if (_text == text)
                    return;
                _text = text;
                TextChanged?.Invoke(text);
            }
        }

        public event System.Action<string> TextChanged;

        public Monosyne.Glyph.AbstractGlyphMap GlyphMap { get; set; } = new Monosyne.Glyph.GlyphMap();

        private string _format;

        public string Format
        {
            get => _format ?? _text;
            set => _format = value;
        }

        public Rectangle TextBounds => new Rectangle();

        public void GetDrawingSize(out Size size) => size = new Size(TextBounds.Width, TextBounds.Height);

        public string Watermark { get; set; }

        public HAlignment HorizontalAlignment { get; set; }

        public VAlignment VerticalAlignment { get; set; }

        public int MaxLength
        {
            get => _maxLength;
            set
            {
                _maxLength = value;
                _text = Cut(_text);
            }
        }

        private string Cut(string text) =>
            text != null && _maxLength > 0 && text.Length > _maxLength ? text.Substring(0, _maxLength) : text;
    }
}
