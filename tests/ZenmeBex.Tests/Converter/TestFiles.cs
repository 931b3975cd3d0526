/*
 * ConverterTestBase gives each test instance an empty folder. xunit makes a new instance for every
 * test, so the field initializer and constructor create a fresh GUID-named folder, and Dispose
 * deletes it with its contents afterwards. The helpers write inputs into that folder, either as
 * plain UTF-8 text or as an OOXML zip built from name and content pairs. They also run outside
 * programs and return their standard output, which the tests use to inspect the PDFs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;

namespace ZenmeBex.Tests.Converter
{
    /// <summary>
    /// A scratch folder per test class, the input files the tests convert, and poppler-utils to read the PDFs.
    /// </summary>
    public abstract class ConverterTestBase : IDisposable
    {
        /// <summary>
        /// The "N" format writes the GUID as 32 hex digits without dashes.
        /// </summary>
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "converter-tests-" + Guid.NewGuid().ToString("N"));

        protected ConverterTestBase()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        protected string PathOf(string name)
        {
            return Path.Combine(Folder, name);
        }

        protected string WriteText(string name, string text)
        {
            // UTF8Encoding(false) writes no byte order mark, so each file starts with its own
            // content, such as {\rtf1 or %PDF.
            File.WriteAllText(PathOf(name), text, new UTF8Encoding(false));
            return PathOf(name);
        }

        /// <summary>An Office Open XML package (.docx, .xlsx) from its parts.</summary>
        protected string WriteOoxml(string name, params string[] namesAndContents)
        {
            using (var zip = ZipFile.Open(PathOf(name), ZipArchiveMode.Create))
            {
                // The arguments come in pairs: an entry name at each even index, followed by its
                // content. An odd count makes the read at i + 1 throw.
                for (var i = 0; i < namesAndContents.Length; i += 2)
                {
                    // Disposing the writer closes the entry's stream, which must happen before the
                    // next entry is created in Create mode.
                    using (var writer = new StreamWriter(zip.CreateEntry(namesAndContents[i]).Open()))
                    {
                        writer.Write(namesAndContents[i + 1]);
                    }
                }
            }
            return PathOf(name);
        }

        protected string WriteDocx(string name, string text)
        {
            // The text goes into the XML as it is, so it must not contain markup characters such
            // as < or &.
            return WriteOoxml(name,
                "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>",
                "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>",
                "word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>" + text + "</w:t></w:r></w:p></w:body></w:document>");
        }

        /// <summary>Runs a program and returns its standard output; standard error is dropped.</summary>
        protected static string Run(string program, string arguments)
        {
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                // Standard error is drained asynchronously while standard output is read to the
                // end, so neither pipe can fill up and stall the program.
                process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>Asserts the file is a PDF and returns its text (pdftotext).</summary>
        protected static string PdfText(string pdf)
        {
            // Compares the first five bytes with "%PDF-". A file shorter than five bytes throws
            // here instead of failing the assertion.
            Assert.Equal("%PDF-", Encoding.ASCII.GetString(File.ReadAllBytes(pdf), 0, 5));
            // The output name "-" makes pdftotext write the text to standard output, where Run
            // collects it.
            return Run("pdftotext", "\"" + pdf + "\" -");
        }

        protected static string PdfInfo(string pdf)
        {
            return Run("pdfinfo", "\"" + pdf + "\"");
        }
    }
}
