/*
 * Holds a width and height pair, both writable after construction.
 */
namespace ZenmeBex.Contracts.Entities
{
    public class LayoutSize
    {
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// Stores both values unchecked, so zero or negative sizes are kept.
        /// </summary>
        public LayoutSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

    }
}
