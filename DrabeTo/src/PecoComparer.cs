using System;
using System.Collections;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;

namespace DrabeTo
{
    #region PecoComparer
    /// <summary>
    /// Implements the <see cref="IComparer"/> interface to provide a custom comparison logic for sorting data grid rows.
    /// </summary>
    internal class PecoComparer : IComparer
    {
        #region Public Methods

        /// <summary>
        /// Compares two objects and returns a value that indicates whether one is less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="x">The first object to compare. Object to compare.</param>
        /// <param name="y">The second object to compare. Object to compare.</param>
        /// <returns>An integer that indicates the relative order of the objects being compared. The return value will be Less than zero if x is less than y; zero if x is equal to y; greater than zero if x is greater than y.</returns>
        public Int32 Compare(Object x, Object y)
        {
            Int32 result = 0;
            DataGridViewRow dr1 = x as DataGridViewRow;
            DataGridViewRow dr2 = y as DataGridViewRow;

            // A row sorts before a non-row or null, so such entries sink to the end; two non-rows
            // compare equal.
            if (dr1 != null && dr2 != null)
            {
                // Column 2 holds the session text; non-string values are read as null.
                String session1 = dr1.Cells[2].Value as String;
                String session2 = dr2.Cells[2].Value as String;

                if (!String.IsNullOrEmpty(session1) && !String.IsNullOrEmpty(session2))
                {
                    // Rows whose session text contains "in" in any case sort before all others;
                    // within each group the order is String.Compare's, so "Logged in" precedes
                    // "Disconnected".
                    if (session1.ToLower().Contains("in") && session2.ToLower().Contains("in"))
                        result = String.Compare(session1, session2);
                    else if (session1.ToLower().Contains("in"))
                        result = -1;
                    else if (session2.ToLower().Contains("in"))
                        result = 1;
                    else
                        result = String.Compare(session1, session2);
                }
                else
                    result = String.Compare(session1, session2);
            }
            else if (dr1 != null)
                result = -1;
            else if (dr2 != null)
                result = 1;

            return result;
        }
        #endregion
    }
    #endregion
}
