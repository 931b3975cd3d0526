/*
 * Pages through an IQueryable with repeated Skip/Take queries, one database round trip per chunk,
 * run lazily as the caller enumerates; QueryInChunksOf flattens the chunks back into single items.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenmeBex.Dao
{
    public static class EntityFrameworkHelper
    {
        public static IEnumerable<T> QueryInChunksOf<T>(this IQueryable<T> queryable, int chunkSize)
        {
            return queryable.QueryChunksOfSize(chunkSize).SelectMany(chunk => chunk);
        }

        public static IEnumerable<T[]> QueryChunksOfSize<T>(this IQueryable<T> queryable, int chunkSize)
        {
            int chunkNumber = 0;
            while (true)
            {
                var query = chunkNumber == 0 ? queryable : queryable.Skip(chunkNumber * chunkSize);
                // With chunkSize 100, chunk 2 skips 200 and takes 100; stopping takes one extra
                // query that comes back empty.
                var chunk = query.Take(chunkSize).ToArray();
                if (chunk.Length == 0)
                    yield break;

                yield return chunk;
                chunkNumber++;
            }
        }
    }
}
