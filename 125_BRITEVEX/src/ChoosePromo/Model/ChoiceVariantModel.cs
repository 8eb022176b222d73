/*
 * Describes one choice variant with fixed id, type and URLs. Its Checked flag is the only state
 * that changes and raises CheckedChanged.
 */
using System;

namespace BRITEVEX.ChoosePromo.Model
{
    public class ChoiceVariantModel
    {
        private bool _checked;

        /// <summary>
        /// Defaults to an empty handler, so the setter can invoke it with no null check.
        /// </summary>
        public event Action CheckedChanged = () => { };

        public ChoiceVariantModel(int id, string type, string thumbnailUrl, string descriptionUrl, string submittedUrl)
        {
            Id = id;
            Type = type;
            ThumbnailUrl = thumbnailUrl;
            DescriptionUrl = descriptionUrl;
            SubmittedUrl = submittedUrl;
        }

        public int Id { get; private set; }
        public string Type { get; private set; }
        public string ThumbnailUrl { get; private set; }
        public string DescriptionUrl { get; private set; }
        public string SubmittedUrl { get; private set; }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                // Setting the same value twice raises CheckedChanged once, because a repeated
                // value is ignored.
                if (_checked != value)
                {
                    _checked = value;
                    CheckedChanged();
                }
            }
        }
    }
}
