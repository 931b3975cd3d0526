using System;
using System.Linq;
using System.Web;

namespace ZenmeBex.Web.Helpers
{
    public class Levenshtein
    {
        /// <summary>
        /// Returns the minimum number of single-character inserts, deletes and substitutions
        /// turning s into t, e.g. "kitten" to "sitting" gives 3. Both strings must be non-null
        /// unless they are equal.
        /// </summary>
        public static int Distance(string s, string t)
        {
            if (s == t)
            {
                return 0;
            }
            if (s.Length == 0)
            {
                return t.Length;
            }
            if (t.Length == 0)
            {
                return s.Length;
            }
           
            // create two work vectors of integer distances
            int[] v0 = new int[t.Length + 1];
            // Only two rows are kept, so memory is O(t.Length) instead of O(s.Length * t.Length).
            int[] v1 = new int[t.Length + 1];
            
            // initialize v0 (the previous row of distances)
            // this row is A[0][i]: edit distance for an empty s
            // the distance is just the number of characters to delete from t
            for (int i = 0; i < v0.Length; i++)
            {
                v0[i] = i;
            }
           
            for (int i = 0; i < s.Length; i++)
            {
                // calculate v1 (current row distances) from the previous row v0
                // first element of v1 is A[i+1][0]
                //   edit distance is delete (i+1) chars from s to match empty t
                v1[0] = i + 1;
    
               // use formula to fill in the rest of the row
               for (int j = 0; j < t.Length; j++)
               {
                   int cost = (s[i] == t[j] ? 0 : 1);
                   // Minimum of insertion (left + 1), deletion (above + 1) and substitution or
                   // match (diagonal + cost).
                   v1[j + 1] = Math.Min(v1[j] + 1, Math.Min(v0[j + 1] + 1, v0[j] + cost));
               }
    
               // copy v1 (current row) to v0 (previous row) for next iteration
               for (int j = 0; j < v0.Length; j++)
               {
                   v0[j] = v1[j];
               }
           }
    
           // After the last copy v0 equals v1, so either row holds the final distance.
           return v1[t.Length];
        }
    }
}
