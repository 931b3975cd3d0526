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

        // Conformances the OCR core's PdfExporter (017) also writes.
        PDF = 18,
        PDF_A_4 = 19,
        PDF_A_4E = 20,
        PDF_A_4F = 21,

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
