using System.Text;

namespace HomeBase.Conversion.ImportWizard
{
    /// <summary>
    /// An encoding as the encoding drop-down shows it: display name and web name.
    /// </summary>
    public class DisplayableEncoding
    {
        private readonly Encoding _encoding;

        public DisplayableEncoding(Encoding encoding)
        {
            _encoding = encoding;
        }

        public string DisplayName
        {
            get { return _encoding.EncodingName; }
        }

        public string Name
        {
            get { return _encoding.WebName; }
        }

        public Encoding Encoding
        {
            get { return _encoding; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
