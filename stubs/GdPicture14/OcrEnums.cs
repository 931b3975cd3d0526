// Stand-in for GdPicture14: the OCR settings the OCR core passes.
namespace GdPicture14
{
    /// <summary>
    /// Each name is the tesseract language code that the stand-in passes on (-l); a language is
    /// recognised where its traineddata is installed.
    /// </summary>
    public enum OCRLanguage
    {
        afr,
        amh,
        ara,
        asm,
        aze,
        aze_cyrl,
        bel,
        ben,
        bod,
        bos,
        bul,
        cat,
        ceb,
        ces,
        chi_sim,
        chi_tra,
        chr,
        cym,
        dan,
        deu,
        dzo,
        ell,
        eng,
        epo,
        est,
        eus,
        fas,
        fin,
        fra,
        frk,
        gle,
        glg,
        grc,
        guj,
        hat,
        heb,
        hin,
        hrv,
        hun,
        iku,
        ind,
        isl,
        ita,
        ita_old,
        jav,
        jpn,
        kan,
        kat,
        kat_old,
        kaz,
        khm,
        kir,
        kor,
        kmr,
        lao,
        lat,
        lav,
        lit,
        mal,
        mar,
        mkd,
        mlt,
        msa,
        mya,
        nep,
        nld,
        nor,
        ori,
        osd,
        pan,
        pol,
        por,
        pus,
        ron,
        rus,
        san,
        sin,
        slk,
        slv,
        spa,
        spa_old,
        sqi,
        srp,
        srp_latn,
        swa,
        swe,
        syr,
        tam,
        tel,
        tgk,
        tgl,
        tha,
        tir,
        tur,
        uig,
        ukr,
        urd,
        uzb,
        uzb_cyrl,
        vie,
        yid
    }

    /// <summary>
    /// Debian's tesseract data has one model per language, so both modes use it.
    /// </summary>
    public enum OCRMode
    {
        Best,
        Fast
    }

    /// <summary>
    /// UTF8 is written without a byte order mark, UTF16 (little endian) with one.
    /// </summary>
    public enum OCROutputTextFormat
    {
        UTF8,
        UTF16
    }
}
