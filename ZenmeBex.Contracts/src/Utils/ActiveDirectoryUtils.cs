/*
 * Splits a distinguished-name string into ordered name/value pairs by scanning it one character at
 * a time. Characters go into a name buffer until an '=' and into a value buffer after it. A ','
 * closes the pair and resets both buffers, and the last pair is added after the loop, so empty
 * input gives one pair of two empty strings.
 */
using System.Collections.Generic;

namespace ZenmeBex.Contracts.Utils
{
    public static class ActiveDirectoryUtils
    {
        public static List<KeyValuePair<string, string>> ParseDistinguishedName(string input)
        {
            int posDN = 0;
            int posOut = 0, posAttrOut = 0, posAttrEnd = 0;
            // Names longer than 50 characters or values longer than 200 overflow these buffers and
            // throw IndexOutOfRangeException. Nothing is trimmed, so "CN=a, OU=b" yields the name
            // " OU".
            char[] dest = new char[50];
            char[] destEnd = new char[200];
            bool inAttrType = true;

            var pairs = new List<KeyValuePair<string, string>>();

            while (posDN < input.Length)
            {
                char test = input[posDN++];
                switch (test)
                {
                   
                    case '=':
                        inAttrType = false;
                        break;
                    case ',':
                        inAttrType = true;
                        var attrName = new string(dest).Substring(0, posOut);
                        var attrValue = new string(destEnd).Substring(0, posAttrEnd);
                        pairs.Add(new KeyValuePair<string, string>(attrName, attrValue));
                        posOut = posAttrEnd = 0;
                        break;
                    // A backslash and the character after it are copied into the value together,
                    // even while a name is being read. So "CN=a\,b,OU=c" gives ("CN", "a\,b") and
                    // ("OU", "c").
                    case '\\':
                        destEnd[posAttrEnd++] = test;
                        destEnd[posAttrEnd++] = input[posDN++];
                        break;
                    default:
                        if (inAttrType)
                        {
                            dest[posOut++] = test;
                        }
                        else
                        {
                            destEnd[posAttrEnd++] = test;
                        }
                        break;
                }
            }

            var attr = new string(dest).Substring(0, posOut);
            var val = new string(destEnd).Substring(0, posAttrEnd);
            pairs.Add(new KeyValuePair<string, string>(attr, val));

            return pairs;
        }
    }
}
