/*
 * Defines the settings of one card type and a fixed table of known types keyed by HpCode.
 * CardType's constructor fills shared defaults, and each table entry's object initializer then
 * overwrites only the fields that differ. A field not named in an entry keeps its constructor
 * value or the type default of 0, false or null. The table is a public static list of mutable
 * objects, so a change made through it by any caller is seen by all others.
 */
namespace ZenmeBex.Contracts.Enums {
    /// <summary>
    /// Only HpCode and Name come from constructor arguments; every other property holds a
    /// constructor default or is set afterwards by an initializer.
    /// </summary>
    public class CardType {
        /// <summary>
        /// In the table the codes rise from 0 and none repeats, but nothing in the class enforces
        /// either rule.
        /// </summary>
        public int    HpCode          { get; set; }
        public string Name            { get; set; }
        /// <summary>
        /// 64 from the constructor; the entries that set it explicitly also use 64, so every entry
        /// has 64.
        /// </summary>
        public int    NumDataBits     { get; set; }
        /// <summary>
        /// 0 unless set; the entries that set it use 1, except 0xF902 with 14 and 0xFB01 with 12.
        /// </summary>
        public int    LeadingParity   { get; set; }
        /// <summary>
        /// 0 unless set; every entry that sets it uses 1, while 0xFB01 sets a leading count and
        /// leaves this at 0.
        /// </summary>
        public int    TrailingParity  { get; set; }
        /// <summary>
        /// Only 0xF902 and 0xFC02 set this to true, and both also set SendID.
        /// </summary>
        public bool   SendFAC         { get; set; }
        /// <summary>
        /// No table entry sets this, so it is false throughout.
        /// </summary>
        public bool   FACHex          { get; set; }
        /// <summary>
        /// False unless set. No entry with CardSize 0 sets it, and some sized entries also leave it
        /// false: 0xEC01, 0xF004, 0xF401, 0xF801, 0xF802 and 0xFD01.
        /// </summary>
        public bool   SendID          { get; set; }
        /// <summary>
        /// No table entry sets this, so it is false throughout.
        /// </summary>
        public bool   IdHex           { get; set; }
        /// <summary>
        /// Defaults to 64. Sized entries set it to 80, 48, 40, 32, 31, 19 or 16, and entries
        /// without a CardSize keep 64.
        /// </summary>
        public int    IDBits          { get; set; }
        /// <summary>
        /// True only in 0xFC02.
        /// </summary>
        public bool   FixedFAC_ID     { get; set; }
        /// <summary>
        /// 3 by default; only 0xFC02 changes it, to 6.
        /// </summary>
        public int    FACDigits       { get; set; }
        /// <summary>
        /// 5 by default; only 0xFC02 changes it, to 6.
        /// </summary>
        public int    IDDigits        { get; set; }
        /// <summary>
        /// The constructor does not set this, so it is 0 for codes 0, 0x6F01, 0x7C02, 0x7D01,
        /// 0x7E01, 0x7F01, 0xE902, 0xED02, 0xED04, 0xF503 and 0xF602, which keep every other
        /// default as well.
        /// </summary>
        public int    CardSize        { get; set; }
        /// <summary>
        /// This flag and the three Weigand flags below are never set in the table, so each is false
        /// in every entry.
        /// </summary>
        public bool   RdOnlyCardSize  { get; set; }
        public bool   InvertWeigand   { get; set; }
        /// <summary>
        /// ":" from the constructor; no entry overrides it.
        /// </summary>
        public string FAC_ID_Delim    { get; set; }
        /// <summary>
        /// True by default. Entries set it to false only when CardSize is 40 or less, yet 0xEB02
        /// and 0xF401, both 40, keep it true, as do the 48- and 80-sized entries and every unsized
        /// entry.
        /// </summary>
        public bool   BitMath_64      { get; set; }
        public bool   ReverseWeigandBytes { get; set; }
        public bool   ReverseWeigandBits { get; set; }

        /// <summary>
        /// Object initializers run after this body, so table values replace these defaults and not
        /// the other way round.
        /// </summary>
        public CardType(int code, string name) {
            HpCode = code;
            Name = name;

            NumDataBits = 64;
            IDBits = 64;
            FACDigits = 3;
            FAC_ID_Delim = ":";
            IDDigits = 5;
            BitMath_64 = true;
        }
    }

	/// <summary>
	/// Holds only the static card table.
	/// </summary>
	public class CardTypesHelper {
        /// <summary>
        /// Entries are in ascending HpCode order, with code 0 named "Other Card" first. The list is
        /// built once, before its first use, and has no index, so a lookup by code must search it.
        /// </summary>
        public static System.Collections.Generic.List<CardType> CardTypes = new System.Collections.Generic.List<CardType> {
            new CardType(                0,  "Other Card"),
            new CardType(0x6F01, "HID iClass CSN, ISO 14443A CSN, ISO 15693A CSN"),
            new CardType(0x7C02, "Felica"),
            new CardType(0x7D01, "HID iClass CSN"),
            new CardType(0x7E01, "ISO 15693A CSN, I-Code CSN, my-d CSN, SecuraKey Etag CSN, Texas Instruments Tag-It"),
            new CardType(0x7F01, "ISO 14443A CSN, DESFire CSN, I-tag CSN, Legic Advant CSN, Mifare CSN, MiFare Ultralight CSN"),
            new CardType(0xE902, "Paradox"),
            new CardType(0xEA01, "Keri NXT UID, Pyramid UID, Farpointe Data NXT UID") {
                                                                   CardSize = 80,
                                                                   IDBits   = 80,
                                                                   SendID   = true
                                                               },
            new CardType(0xEA02, "Keri NXT 26 Bit, Pyramid 26 Bit, Farpointe Data 26 Bit") {
                                                                   CardSize = 26,
                                                                   LeadingParity = 1,
                                                                   TrailingParity = 1,
                                                                   IDBits = 16,
                                                                   SendID = true,
                                                                   BitMath_64 = false
                                                               },
            new CardType(0xEB02, "SecuraKey -02") {
                                                      CardSize       = 40,
                                                      LeadingParity  = 1,
                                                      TrailingParity = 1,
                                                      IDBits         = 40,
                                                      SendID         = true
                                                  },
            new CardType(0xEC01, "SecuraKey -01") {
                CardSize = 48,
                IDBits = 48
            },
            new CardType(0xED02, "Indala ASP + UID (Motorola)"),
            new CardType(0xED04, "Indala ASP+ Custom (Motorola)"),
            new CardType(0xEF04, "HID Prox") {
                                                 CardSize = 26,
                                                 LeadingParity = 1,
                                                 TrailingParity = 1,
                                                 IDBits = 16,
                                                 SendID = true,
                                                 BitMath_64 = false
                                             },
            new CardType(0xF004, "ReadyKey Pro UID") {
                CardSize = 32,
                IDBits = 32,
                BitMath_64 = false
            },
            new CardType(0xF201, "HiTag 2 Primary") {
                                                        CardSize   = 32,
                                                        IDBits     = 32,
                                                        SendID     = true,
                                                        BitMath_64 = false
                                                    },
            new CardType(0xF204, "HiTag 2 Alternate") {
                                                          CardSize   = 32,
                                                          IDBits     = 32,
                                                          SendID     = true,
                                                          BitMath_64 = false
                                                      },
            new CardType(0xF302, "HiTag 1 and S Primary") {
                                                              CardSize   = 32,
                                                              IDBits     = 32,
                                                              SendID     = true,
                                                              BitMath_64 = false
                                                          },
            new CardType(0xF304, "HiTag 1 and S Alternate") {
                                                                CardSize   = 32,
                                                                IDBits     = 32,
                                                                SendID     = true,
                                                                BitMath_64 = false
                                                            },
            new CardType(0xF401, "Deister UID") {
                CardSize = 40,
                IDBits = 40
            },
            new CardType(0xF503, "GProx-II UID"),
            new CardType(0xF602, "Cardax UID, Russwin UID"),
            new CardType(0xF702, "2SmartKey (Honeywell), NexKey, Nexwatch, KeyMate, QuadraKey") {
                                                                       CardSize = 32,
                                                                       IDBits = 32,
                                                                       SendID = true,
                                                                       BitMath_64 = false
                                                                   },
            new CardType(0xF801, "Keri UID") {
                CardSize = 80,
                IDBits = 80
            },
            new CardType(0xF802, "Keri 26 Bits") {
                CardSize = 80,
                IDBits = 80
            },
            new CardType(0xF902, "ioProx (Kantech)") {
                                                         NumDataBits = 64,
                                                         CardSize = 39,
                                                         LeadingParity = 14,
                                                         TrailingParity = 1,
                                                         IDBits = 16,
                                                         SendFAC = true,
                                                         SendID = true,
                                                         BitMath_64 = false
                                                     },
            new CardType(0xFA02, "Awid") {
                                             NumDataBits = 64,
                                             CardSize = 26,
                                             LeadingParity = 1,
                                             TrailingParity = 1,
                                             IDBits = 16,
                                             SendID = true,
                                             BitMath_64 = false
                                         },
            new CardType(0xFB01, "Em/Marin ME410x/Rosslaire Primary, DIGITAG") {
                                                                                  NumDataBits = 64,
                                                                                  CardSize = 40,
                                                                                  LeadingParity = 12,
                                                                                  IDBits = 16,
                                                                                  SendID = true,
                                                                                  BitMath_64 = false
                                                                              },
            new CardType(0xFB02, "Em/Marin ME410x/Rosslaire Alternate") {
                                                                            NumDataBits = 64,
                                                                            CardSize = 40,
                                                                            IDBits = 32,
                                                                            SendID = true,
                                                                            BitMath_64 = false
                                                                        },
            new CardType(0xFC02, "Casi-Rusco ") {
                                                    NumDataBits = 64,
                                                    CardSize = 40,
                                                    LeadingParity = 1,
                                                    TrailingParity = 1,
                                                    IDBits = 19,
                                                    SendFAC = true,
                                                    FACDigits = 6,
                                                    FixedFAC_ID = true,
                                                    SendID = true,
                                                    IDDigits = 6,
                                                    BitMath_64 = false
                                                },
            new CardType(0xFD01, "Indala ASP UID (Motorola)") {
                CardSize = 31,
                IDBits = 31,
                BitMath_64 = false
            },
            new CardType(0xFD02, "Indala ASP 26 Bit (Motorola)") {
                                                                     CardSize = 26,
                                                                     LeadingParity = 1,
                                                                     TrailingParity = 1,
                                                                     IDBits = 16,
                                                                     SendID = true,
                                                                     BitMath_64 = false
                                                                 }
        };
	}
}
