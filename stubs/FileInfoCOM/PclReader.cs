// Stand-in for the FileInfoCOM component: reads pages, colour, copies and paper from PCL 5.
using System.Globalization;
using System.IO;
using System.Text;

namespace FileInfoCOM
{
    /// <summary>
    /// Walks the PCL 5 escape sequences, skipping the binary data that follows data commands and
    /// the PJL lines around the job. A page ends at a form feed, or, when something was printed on
    /// it, at a reset (Esc E), a page size, orientation or paper source command, a UEL or the end of
    /// the file. It counts once per copy (Esc&amp;l#X) and as colour when it was marked while a
    /// colour palette (Esc*r3U, Esc*r-3U or Esc*v#W) was in use. The paper is the first page size
    /// (Esc&amp;l#A).
    /// </summary>
    internal class PclReader
    {
        private const int Esc = 0x1B;
        private const int FormFeed = 0x0C;

        private readonly Stream _stream;
        private readonly JobFacts _facts = new JobFacts();
        private int _peeked = -2;
        private bool _inPjl = true;
        private int _copies = 1;
        private bool _colourMode;
        private bool _marked;
        private bool _colourPage;

        public PclReader(Stream stream)
        {
            _stream = new BufferedStream(stream);
        }

        public JobFacts Read()
        {
            int value;
            while ((value = Next()) != -1)
            {
                if (value == Esc)
                {
                    Escape();
                }
                else if (_inPjl)
                {
                    Pjl(value);
                }
                else if (value == FormFeed)
                {
                    EndPage(true);
                }
                else if (value > 0x20 && value != 0x7F)
                {
                    Mark();
                }
            }
            EndPage(false);
            return _facts;
        }

        /// <summary>
        /// Between a UEL and ENTER LANGUAGE only PJL lines and blank space are skipped; anything
        /// else is PCL again.
        /// </summary>
        private void Pjl(int value)
        {
            if (value == '@')
            {
                var line = new StringBuilder("@");
                while ((value = Next()) != -1 && value != '\n')
                {
                    line.Append((char)value);
                }
                var text = line.ToString().ToUpperInvariant();
                if (text.Contains("ENTER") && text.Contains("LANGUAGE"))
                {
                    _inPjl = false;
                }
                return;
            }
            if (value > 0x20)
            {
                _inPjl = false;
                Mark();
            }
        }

        private void Escape()
        {
            var value = Next();
            if (value >= 0x21 && value <= 0x2F)
            {
                Parameterized(value);
            }
            else if (value == 'E')
            {
                EndPage(false);
                _copies = 1;
                _colourMode = false;
            }
            else if (value != -1)
            {
                _inPjl = false;
            }
        }

        /// <summary>
        /// Esc, the parameterized character, an optional group character, then value and parameter
        /// pairs: a lower-case parameter continues the sequence, an upper-case one ends it.
        /// </summary>
        private void Parameterized(int parameterized)
        {
            var group = Peek() >= 0x60 && Peek() <= 0x7E ? (char)Next() : '\0';
            while (true)
            {
                var number = new StringBuilder();
                while (Peek() == '+' || Peek() == '-' || Peek() == '.' || (Peek() >= '0' && Peek() <= '9'))
                {
                    number.Append((char)Next());
                }
                var parameter = Next();
                if (parameter < 0x40 || parameter > 0x7E)
                {
                    return;
                }
                double value;
                double.TryParse(number.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                Command((char)parameterized, group, char.ToUpperInvariant((char)parameter), value);
                if (parameter <= 0x5E)
                {
                    return;
                }
            }
        }

        private void Command(char parameterized, char group, char parameter, double value)
        {
            var command = group == '\0' ? $"{parameterized}{parameter}" : $"{parameterized}{group}{parameter}";
            switch (command)
            {
                case "%X":
                    if (value == -12345)
                    {
                        EndPage(false);
                        _inPjl = true;
                    }
                    return;
                case "&lA":
                    EndPage(false);
                    if (!_facts.HasPaper)
                    {
                        Paper((int)value);
                    }
                    break;
                case "&lO":
                case "&lH":
                    EndPage(false);
                    break;
                case "&lX":
                    _copies = (int)value;
                    _facts.Copies = _copies;
                    break;
                case "*rU":
                    _colourMode = value == 3 || value == -3;
                    break;
                case "*vW":
                    _colourMode = true;
                    Skip(value);
                    break;
                case "*bW":
                case "*bV":
                case "&pX":
                    Skip(value);
                    Mark();
                    break;
                case "*cP":
                    Mark();
                    break;
                default:
                    if (parameter == 'W')
                    {
                        Skip(value);
                    }
                    break;
            }
            _inPjl = false;
        }

        private void Paper(int code)
        {
            switch (code)
            {
                case 1:
                    Paper("Executive", 184.2, 266.7);
                    break;
                case 2:
                    Paper("Letter", 215.9, 279.4);
                    break;
                case 3:
                    Paper("Legal", 215.9, 355.6);
                    break;
                case 6:
                    Paper("Ledger", 279.4, 431.8);
                    break;
                case 25:
                    Paper("A5", 148, 210);
                    break;
                case 26:
                    Paper("A4", 210, 297);
                    break;
                case 27:
                    Paper("A3", 297, 420);
                    break;
            }
        }

        private void Paper(string name, double width, double height)
        {
            _facts.PaperName = name;
            _facts.WidthInMm = width;
            _facts.HeightInMm = height;
        }

        private void Mark()
        {
            _marked = true;
            _colourPage |= _colourMode;
        }

        private void EndPage(bool always)
        {
            if (always || _marked)
            {
                _facts.AddPage(_colourPage, _copies);
            }
            _marked = false;
            _colourPage = false;
        }

        private void Skip(double count)
        {
            for (var i = 0; i < (int)count && Next() != -1; i++)
            {
            }
        }

        private int Peek()
        {
            if (_peeked == -2)
            {
                _peeked = _stream.ReadByte();
            }
            return _peeked;
        }

        private int Next()
        {
            var value = Peek();
            _peeked = -2;
            return value;
        }
    }
}
