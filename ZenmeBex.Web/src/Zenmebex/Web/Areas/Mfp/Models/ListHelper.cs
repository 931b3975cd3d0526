/*
 * Shrinks a list of strings in place to at most nine entries by joining neighbouring items into
 * comma-separated groups; shorter lists come back unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class ListHelper
    {
        public const int Groups = 9;
        public static IList<string> Pack(IList<string> letters)
        {
            if (letters.Count > Groups)
            {
                // Group size rounds up. For 20 letters it is ceil(20/9) = 3. Each pass merges one
                // group and stops once nine or fewer items remain, so the result is 6 groups of
                // three letters followed by 2 single letters. The same list instance is modified
                // and returned.
                var itemsInGroup = (int) System.Math.Ceiling((decimal) letters.Count/Groups);
                var i = 0;

                do
                {
                    var fl = letters[i];
                    for (var j = 1; j < itemsInGroup; j++)
                    {
                        if (i + 1 < letters.Count)
                        {
                            fl = string.Format("{0},{1}", fl, letters[i + 1]);
                            letters.RemoveAt(i + 1);
                        }
                        else
                        {
                            // Ends the inner loop early when no item follows the current one.
                            j = itemsInGroup;
                        }
                    }

                    letters[i] = fl;

                    i++;
                } while (letters.Count > Groups);
            }

            return letters;
        }
    }
}
