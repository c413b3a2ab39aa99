/*
 * Holds one record made of a datetime string and eight in/out pairs of long counters, and orders
 * records by comparing only their datetime strings. That string comparison is textual, so the
 * order is chronological only when every string uses a format that sorts lexically, such as year
 * first. Two records with the same datetime compare as equal whatever their counters hold.
 */
using System;
using System.Collections.Generic;

namespace Configurations
    {
    public struct PGDataFle : System.Collections.IComparer, System.IComparable
        {
        public string datetime;
        public long peco1in;
        public long peco1out;
        public long peco2in;
        public long peco2out;
        public long peco3in;
        public long peco3out;
        public long peco4in;
        public long peco4out;
        public long peco5in;
        public long peco5out;
        public long peco6in;
        public long peco6out;
        public long peco7in;
        public long peco7out;
        public long peco8in;
        public long peco8out;

        public PGDataFle (string dt, long p1in, long p1out, long p2in, long p2out, long p3in, long p3out, long p4in, long p4out, long p5in, long p5out, long p6in, long p6out, long p7in, long p7out, long p8in, long p8out)
            {
            this.datetime = dt;
            this.peco1in = p1in;
            this.peco1out = p1out;
            this.peco2in = p2in;
            this.peco2out = p2out;
            this.peco3in = p3in;
            this.peco3out = p3out;
            this.peco4in = p4in;
            this.peco4out = p4out;
            this.peco5in = p5in;
            this.peco5out = p5out;
            this.peco6in = p6in;
            this.peco6out = p6out;
            this.peco7in = p7in;
            this.peco7out = p7out;
            this.peco8in = p8in;
            this.peco8out = p8out;
            }

        public int Compare (object x, object y)
            {
            int rst = 0;
            try
                {
                // A failed cast, or a null datetime on x, is rethrown as ArgumentException, so a
                // sort over mixed or incomplete items fails with that exception.
                rst = ((PGDataFle) x).datetime.CompareTo (((PGDataFle) y).datetime);
                }
            catch
                {
                throw new ArgumentException ();
                }
            return rst;
            }

        public int CompareTo (object obj)
            {
            int rst = 0;
            try
                {
                // Works the same way as Compare, with this record as the left side.
                rst = (this.datetime.CompareTo (((PGDataFle) obj).datetime));
                }
            catch
                {
                throw new ArgumentException ();
                }
            return rst;
            }
        }
    }
