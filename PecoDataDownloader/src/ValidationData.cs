/*
 * Pairs a message with a local name; the constructor stores both unchecked, and get-only
 * properties return them unchanged afterward.
 */
namespace PecoDataDownloader
{
    class ValidationData
    {
        string message;
        string localName;

        public ValidationData(string message, string localName)
        {
            this.message = message;
            this.localName = localName;
        }

        public string Message
        {
            get { return message; }
        }
        public string LocalName
        {
            get { return localName; }
        }
    }
}
