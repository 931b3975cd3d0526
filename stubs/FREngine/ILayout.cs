// Stand-in for ABBYY FineReader Engine: a page layout (its size and blocks) and the region a new block
// covers.
namespace FREngine
{
    public interface ILayout
    {
        int Width { get; }

        int Height { get; }

        ILayoutBlocks Blocks { get; }

        /// <summary>
        /// Removes every block.
        /// </summary>
        void Clean();

        void SaveToFile(string path);

        void LoadFromFile(string path);
    }

    public interface ILayoutBlocks
    {
        int Count { get; }

        IBlock this[int index] { get; }

        /// <summary>
        /// Adds a block of the type over the region at the position (-1: at the end).
        /// </summary>
        IBlock AddNew(BlockTypeEnum type, IRegion region, int position);
    }

    public interface IRegion
    {
        void AddRect(int left, int top, int right, int bottom);
    }
}
