/*
 * Builds small test PDFs with iTextSharp. Create writes A4 pages, each holding one paragraph, and
 * can encrypt them; Certify adds a DocMDP entry to an existing file; Open reads a file back with
 * the password if one is given.
 */
using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace pDocPro.Tests
{
    /// <summary>PDFs made by the tests.</summary>
    public static class Pdf
    {
        /// <summary>Writes a PDF of the given pages, encrypted with the password (and owner password, the same by default) when one is given.</summary>
        public static string Create(string path, int pages = 1, string password = null, int permissions = -1, string ownerPassword = null)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream output = new FileStream(path, FileMode.Create))
            {
                Document document = new Document(PageSize.A4);
                PdfWriter writer = PdfWriter.GetInstance(document, output);
                // Encryption has to be set before document.Open, because the writer emits the
                // header and encryption dictionary at that point.
                if (password != null)
                {
                    // Permissions of -1 set every permission bit.
                    writer.SetEncryption(Encoding.ASCII.GetBytes(password), Encoding.ASCII.GetBytes(ownerPassword ?? password), permissions, PdfWriter.STRENGTH128BITS);
                }
                document.Open();
                // A new page is started only before the second and later paragraphs, so pages = 3
                // gives exactly three pages.
                for (int page = 1; page <= pages; page++)
                {
                    if (page > 1)
                    {
                        document.NewPage();
                    }
                    document.Add(new Paragraph("Page " + page));
                }
                document.Close();
            }
            return path;
        }

        /// <summary>Marks the PDF as certified (DocMDP), as a certifying signature does.</summary>
        public static void Certify(string path)
        {
            // The stamper cannot write over the file the reader is still reading, so it writes to
            // a sibling file that then replaces the original.
            string certified = path + ".certified";
            PdfReader reader = new PdfReader(path);
            using (FileStream output = new FileStream(certified, FileMode.Create))
            {
                PdfStamper stamper = new PdfStamper(reader, output);
                PdfDictionary transform = new PdfDictionary();
                transform.Put(new PdfName("TransformParams"), new PdfDictionary());
                ((PdfDictionary)transform.Get(new PdfName("TransformParams"))).Put(PdfName.P, new PdfNumber(1));
                PdfDictionary docMdp = new PdfDictionary();
                docMdp.Put(new PdfName("Reference"), new PdfArray(transform));
                PdfDictionary perms = new PdfDictionary();
                perms.Put(new PdfName("DocMDP"), docMdp);
                // The catalog is edited before stamper.Close so that the stamper writes out the
                // changed catalog.
                reader.Catalog.Put(new PdfName("Perms"), perms);
                stamper.Close();
            }
            // The reader is closed first so the original file can be deleted.
            reader.Close();
            File.Delete(path);
            File.Move(certified, path);
        }

        public static PdfReader Open(string path, string password = null)
        {
            return password == null ? new PdfReader(path) : new PdfReader(path, Encoding.ASCII.GetBytes(password));
        }
    }
}
