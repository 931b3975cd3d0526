namespace ZenmeBex.Ocr.Model
{
    /// <summary>
    /// Explicit values that are out of declaration order. Never renumber them, since clients send
    /// these numbers.
    /// </summary>
    public enum PdfFormat
    {
        PDF_A_1A = 0,
        PDF_A_1B = 1,
        PDF_A_2A = 2,
        PDF_A_2B = 4,
        PDF_A_2U = 5,
        PDF_A_3A = 3,
        PDF_A_3B = 6,
        PDF_A_3U = 7,
        PDF_UA_1 = 13,
        v_1_0 = 14,
        v_1_1 = 15,
        v_1_2 = 16,
        v_1_3 = 8,
        v_1_4 = 9,
        v_1_5 = 10,
        v_1_6 = 11,
        v_1_7 = 12,
        v_2_0 = 17,

        // Names the OCR core's PdfExporter (017) uses.
        A1_A = PDF_A_1A,
        A1_B = PDF_A_1B,
        A2_A = PDF_A_2A,
        A2_B = PDF_A_2B,
        A2_U = PDF_A_2U,
        A3_A = PDF_A_3A,
        A3_B = PDF_A_3B,
        A3_U = PDF_A_3U,
        PDF_14 = v_1_4,
        PDF_15 = v_1_5,
        PDF_16 = v_1_6,
        PDF_17 = v_1_7,
        PDF_20 = v_2_0,
        PDF = 18,
        PDF_A_4 = 19,
        PDF_A_4E = 20,
        PDF_A_4F = 21,

        // Names the OCR core's PdfPostProcessing (017) uses; PdfA1a to PdfA3u is the PDF/A range.
        PdfA1a = PDF_A_1A,
        PdfA1b = PDF_A_1B,
        PdfA2a = PDF_A_2A,
        PdfA2b = PDF_A_2B,
        PdfA2u = PDF_A_2U,
        PdfA3a = PDF_A_3A,
        PdfA3b = PDF_A_3B,
        PdfA3u = PDF_A_3U,

        // Names the scan back end (001) uses for its archive variants.
        PdfA = 22,
        DIGGI_1 = 23,
        DIGGI = 24,
        ArchiSafe_1 = 25,
        ArchiSafe = 26,
        DiggiSB1 = 27,
        Default = 28
    }
}
