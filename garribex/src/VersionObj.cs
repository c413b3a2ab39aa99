/*
 * Holds a three-part version "major.minor.release" as integers and compares versions component by
 * component, major first. The string constructor falls back to 0.0.0 when it cannot read three
 * numbers. Every operator overload taking a string parses it through that constructor before
 * comparing. Equals and GetHashCode keep object's reference-based behaviour, so only the operators
 * compare by value.
 */
using System;

namespace garribex
{
    public class VersionObj
    {
        private int majorversion;
        private int minorversion;
        private int release;

        /// <summary>
        /// Formats without padding, for example 1.2.10.
        /// </summary>
        public string Get()
        {
            return majorversion.ToString() + "." + minorversion.ToString()+ "." + release.ToString();
        }

        public VersionObj()
        {
            majorversion = 0;
            minorversion = 0;
            release = 0;
        }

        public VersionObj(string sVersion)
        {
            string[] sVersions = sVersion.Split('.');
            if (sVersions.Length < 3)
            {
                majorversion = 0;
                minorversion = 0;
                release = 0;
                return;
            }

            // If any part is not an integer, as in "1.x.3", the catch resets all three fields,
            // including any already assigned.
            try
            {
                majorversion = Convert.ToInt32(sVersions[0]);
                minorversion = Convert.ToInt32(sVersions[1]);
                release = Convert.ToInt32(sVersions[2]);
            }
            catch
            {
                majorversion = 0;
                minorversion = 0;
                release = 0;
            }
        }

        /// <summary>
        /// Compares major first, then minor only when the majors match, then release only when both
        /// match. So 1.2.3 &lt; 1.10.0 is true because 2 &lt; 10, although the text would sort the
        /// other way. The non-short-circuit &amp; gives the same result as &amp;&amp;. A null
        /// operand throws.
        /// </summary>
        public static bool operator <(VersionObj v1, VersionObj v2)
        {
            if (v1.majorversion < v2.majorversion)
            {
                return true;
            }
            else if (v1.majorversion == v2.majorversion & v1.minorversion < v2.minorversion)
            {
                return true;
            }
            else if (v1.majorversion == v2.majorversion & v1.minorversion == v2.minorversion & v1.release < v2.release)
            {
                return true;
            }

            return false;
        }

        public static bool operator >(VersionObj v1, VersionObj v2)
        {
            if (v1.majorversion > v2.majorversion)
            {
                return true;
            }
            else if (v1.majorversion == v2.majorversion & v1.minorversion > v2.minorversion)
            {
                return true;
            }
            else if (v1.majorversion == v2.majorversion & v1.minorversion == v2.minorversion & v1.release > v2.release)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The string is parsed on every call. An unparsable string acts as 0.0.0, so any version
        /// other than 0.0.0 is greater than it.
        /// </summary>
        public static bool operator <(VersionObj v1, string sv2)
        {
            VersionObj v2 = new VersionObj(sv2);
            return v1 < v2;
        }

        public static bool operator >(VersionObj v1, string sv2)
        {
            VersionObj v2 = new VersionObj(sv2);
            return v1 > v2;
        }

        /// <summary>
        /// Same cascade as &lt;, but the release test is inclusive, so equal versions return true.
        /// </summary>
        public static bool operator <=(VersionObj v1, VersionObj v2)
        {
            if (v1.majorversion < v2.majorversion)
            {
                return true;
            }
            else if (v1.majorversion == v2.majorversion & v1.minorversion < v2.minorversion)
            {
                return true;
            }
            else if (v1.majorversion == v2.majorversion & v1.minorversion == v2.minorversion & v1.release <= v2.release)
            {
                return true;
            }

            return false;
        }

        public static bool operator >=(VersionObj v1, VersionObj v2)
        {
            if (v1.majorversion > v2.majorversion)
            {
                return true;
            }
            else if (v1.majorversion == v2.majorversion & v1.minorversion > v2.minorversion)
            {
                return true;
            }
            else if (v1.majorversion == v2.majorversion & v1.minorversion == v2.minorversion & v1.release >= v2.release)
            {
                return true;
            }

            return false;
        }

        public static bool operator <=(VersionObj v1, string sv2)
        {
            VersionObj v2 = new VersionObj(sv2);
            return v1 <= v2;
        }

        public static bool operator >=(VersionObj v1, string sv2)
        {
            VersionObj v2 = new VersionObj(sv2);
            return v1 >= v2;
        }

        /// <summary>
        /// True when all three components match, even for two distinct instances.
        /// </summary>
        public static bool operator ==(VersionObj v1, VersionObj v2)
        {
            return (v1.majorversion == v2.majorversion & v1.minorversion == v2.minorversion & v1.release == v2.release);
        }

        public static bool operator ==(VersionObj v1, string sv2)
        {
            VersionObj v2 = new VersionObj(sv2);
            return v1 == v2;
        }

        public static bool operator !=(VersionObj v1, VersionObj v2)
        {
            return (v1.majorversion != v2.majorversion | v1.minorversion != v2.minorversion | v1.release != v2.release);
        }

        public static bool operator !=(VersionObj v1, string sv2)
        {
            VersionObj v2 = new VersionObj(sv2);
            return v1 != v2;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
