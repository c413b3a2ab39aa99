/*
 * Parses a command string into key/value pairs written as /key:value, ignoring everything from the
 * first '<' or '>' onward. The constructor does all the work and fills Arguments in match order.
 * Any exception during parsing sets SplitError instead of propagating.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace garribex
{
    public class CmdParam
    {
        public char Delimiter = ':';
        public bool SplitError;

        public Argument[] Arguments;

        public struct Argument
        {
            public string Key;
            public string Value;
        }

        public CmdParam(string args, int start, int fix)
        {
            try
            {
                SplitError = false;

                int iPos;
                string stringArgs;
                ArrayList arrString = new ArrayList();

                // Redirection text is cut off, so "/a:1 /b:2 > out.txt" parses only "/a:1 /b:2".
                if ((iPos = args.IndexOfAny(new Char[] { '<', '>' })) > -1)
                {
                    stringArgs = args.Substring(0, iPos).Trim();
                }
                else
                {
                    stringArgs = args.Trim();
                }
                // A value runs lazily until whitespace followed by another /word: or the end, so
                // "/p:x y /q:z" gives p="x y" and q="z".
                Regex r = new Regex(@"/(?<key>\w+):(?<val>.+?)(?=\s+/\w+:|$)");
                for (Match m = r.Match(stringArgs); m.Success; m = m.NextMatch())
                {
                    // Group 0 is the whole match, and the two named groups take indexes 1 (key)
                    // and 2 (value).
                    if (m.Groups.Count == 3)
                    {
                        Argument paraArg = new Argument();
                        paraArg.Key = m.Groups[1].ToString().Trim();
                        paraArg.Value = m.Groups[2].ToString().Trim();

                        arrString.Add(paraArg);
                    }
                }
                Arguments = new Argument[arrString.Count];

                IEnumerator myEnumerator = arrString.GetEnumerator();
                iPos = 0;
                while (myEnumerator.MoveNext())
                    Arguments[iPos++] = (Argument)myEnumerator.Current;
            }
            catch
            {
                // Arguments stays null here, for example when args is null, so check SplitError
                // before reading it.
                SplitError = true;
            }
        }
    }
}
