/*
 * Event data that carries one Int32, set once through the internal constructor and read back only
 * through NewValue.
 */
using System;

namespace DrabeTo
{
    public class CountersChangedEventArgs : System.EventArgs
    {
        private Int32 newValue;
        /// <summary>
        /// Internal, so only code in this assembly can create these arguments.
        /// </summary>
        internal CountersChangedEventArgs(Int32 newValue)
        {
            this.newValue = newValue;
        }

        public Int32 NewValue
        {
            get
            {
                return this.newValue;
            }
        }
    }
}
