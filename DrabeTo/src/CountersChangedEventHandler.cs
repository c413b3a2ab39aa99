/*
 * Declares the callback signature for counter-change events, carrying sender and
 * CountersChangedEventArgs.
 */
using System;

namespace DrabeTo
{
    [Serializable]
    public delegate void CountersChangedEventHandler(object sender, CountersChangedEventArgs args);
}
