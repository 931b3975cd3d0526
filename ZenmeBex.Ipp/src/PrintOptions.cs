/*
 * Holds the options chosen for one print job: sides, color, finishing, pages per sheet, copies and
 * page ranges. It can copy them, report whether any of them was set, and compare two sets of
 * options.
 */
namespace ZenmeBex.Ipp
{
    public class PrintOptions
    {
        public SidesOption Sides { get; set; }

        public ColorOption Color { get; set; }

        public FinishingOption Finishings { get; set; }

        public int NumberUp { get; set; }

        public int Copies { get; set; }

        public string Ranges { get; set; }

        public PrintOptions()
        {
            Sides = SidesOption.NotSelected;
            Color = ColorOption.NotSelected;
            // A copy count of 0 means no count was chosen, because IsChanged only counts Copies
            // values above 0.
            Copies = 0;
        }

        public PrintOptions Clone()
        {
            return new PrintOptions
            {
                Color = Color,
                Copies = Copies,
                Finishings = Finishings,
                NumberUp = NumberUp,
                Ranges = Ranges,
                Sides = Sides
            };
        } 

        public bool IsChanged()
        {
            // Returns true when Color, Sides or Finishings has a nonzero underlying value, or when
            // Copies is positive. NumberUp and Ranges are not checked, so options with only a page
            // range set return false.
            return (int) Color != 0 || Copies > 0 || (int)Sides != 0 || (int)Finishings != 0;
        }

        public override bool Equals(object obj)
        {
            bool res = false;
            var that = obj as PrintOptions;
            if (that != null)
            {
                // Only Sides, Color and Copies are compared, so options that differ only in
                // finishing, number-up or ranges are equal. A null or a non-PrintOptions argument
                // gives false.
                res = that.Sides == Sides && that.Color == Color && that.Copies == Copies;
            }
            return res;
        }

        public override int GetHashCode()
        {
            // Adds the three fields that Equals compares, so equal objects get equal hashes. For
            // example, Copies 2 with Sides value 1 and Color value 2 hashes to 5.
            return Copies + (int)Sides + (int)Color;
        }

        public override string ToString()
        {
            return string.Format("Copies: {0}, Color: {1}, Sides: {2}, Finishing: {3}", Copies, Color, Sides,
                Finishings);
        }
    }
}
