/*
 * Holds one validation message together with the local name it belongs to. Both values are set
 * once in the constructor.
 */
namespace pecoget
{
    class ValidationData
    {
        private string message;
        private string localName;

        /// <summary>
        /// Both values are stored as given, and there are no setters.
        /// </summary>
        public ValidationData(string message, string localName)
        {
            this.message = message;
            this.localName = localName;
        }
        #region Variables

        public string Message
        {
            get { return message; }
        }
        public string LocalName
        {
            get { return localName; }
        }
        #endregion
    }
}
