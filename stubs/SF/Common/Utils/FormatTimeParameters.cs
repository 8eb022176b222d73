// Stand-in for the framework's time formatting parameters (SF.Common.Utils.FormatTimeParameters): the TimeSpan format a
// time left is written with, made by its builder.
namespace SF.Common.Utils
{
    public class FormatTimeParameters
    {
        /// <summary>The default format.</summary>
        public static FormatTimeParameters Empty { get; } = new FormatTimeParameters();

        public string TimeFormat { get; private set; } = @"hh\:mm\:ss";

        public class Builder
        {
            private readonly FormatTimeParameters _parameters = new FormatTimeParameters();

            public Builder WithTimeFormat(string timeFormat)
            {
                _parameters.TimeFormat = timeFormat;
                return this;
            }

            public FormatTimeParameters Build() => _parameters;
        }
    }
}
