/*
 * Converts an OCR zone drawn in a fixed-size page editor into pixel coordinates on the real page.
 * The editor is 500 by 700 units, swapped when Landscape is set; zone corners are scaled by the
 * internal page size over the editor size, then clamped to the page. Call SetLayout first: until
 * then the internal size is zero, so X1 to Y2 all come out as 0.
 */
using System;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
    public class OcrZone
    {
        #region Editor constants

        public const int ShortEdge = 500;
        public const int LongEdge = 700;

        #endregion

        /// <summary>
        /// Determines wheter the document is landscape
        /// </summary>
        public bool Landscape { get; set; }

        public int EditorWidth
        {
            get { return Landscape ? LongEdge : ShortEdge; }
        }

        public int EditorHeight
        {
            get { return Landscape ? ShortEdge : LongEdge; }
        }

        #region Editor properties

        public int Left { get; set; }

        public int Top { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        #endregion

        #region Controller properties

        public string Name { get; set; }

        public OcrZoneType Type { get; set; }

        public HandprintedType HandprintedType { get; set; }

        public bool Separator { get; set; }

        public string Filter { get; set; }

        public int Page { get; set; }

        private int LayoutWidth { get; set; }

        private int LayoutHeight { get; set; }

        private double InternalWidth { get; set; }

        private double InternalHeight { get; set; }

        #endregion

        #region ABBYY Zone coordinates

        public int X1
        {
            // With the 714-wide layout traced at SetLayout, Left 100 gives 100*714/500 = 142.8,
            // rounded to 143; Convert.ToInt32 rounds halves to even.
            get { return Math.Max(Convert.ToInt32(Left * InternalWidth / EditorWidth), 0); }
        }

        public int Y1
        {
            get { return Math.Max(Convert.ToInt32(Top * InternalHeight / EditorHeight), 0); }
        }

        public int X2
        {
            get { return Math.Min(Convert.ToInt32((Left + Width) * InternalWidth / EditorWidth), (int) InternalWidth); }
        }

        public int Y2
        {
            get { return Math.Min(Convert.ToInt32((Top + Height) * InternalHeight / EditorHeight), (int) InternalHeight); }
        }

        #endregion

        /// <summary>
        /// Sets the layout
        /// </summary>
        /// <param name="width">Layout width</param>
        /// <param name="height">Layout height</param>
        public void SetLayout(int width, int height)
        {
            LayoutWidth = width;
            LayoutHeight = height;
            // True when the layout is relatively narrower than the editor, so width fills the
            // layout and height is scaled to the editor's aspect ratio; otherwise height fills.
            // Example, portrait editor 500x700 and layout 1000x1000: 2.0 < 1.43 is false, so
            // InternalWidth = 500*1000/700 rounded to 714 and InternalHeight = 1000.
            var fitHorizontal = LayoutWidth / (double)EditorWidth < LayoutHeight / (double)EditorHeight;
            InternalWidth = fitHorizontal ? LayoutWidth : Convert.ToInt32((double)EditorWidth * LayoutHeight / EditorHeight);
            InternalHeight = fitHorizontal ? Convert.ToInt32((double)EditorHeight * LayoutWidth / EditorWidth) : LayoutHeight;
        }

        public string DisplayPage()
        {
            // Page -1 means the last page and 0 all pages; other numbers are shown as they are.
            switch (Page) {
                case -1:
                    return "Last";
                case 0:
                    return "All";
                case 1:
                    return "First";
                default:
                    return String.Format("{0}", Page);
            }
        }
    }
}
