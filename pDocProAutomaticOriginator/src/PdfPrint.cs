/*
 * Print owns a whole print job. It creates a uniquely named temporary folder and has RenderPages
 * fill it with one PNG per page. It then hands the images in name order to a PrintDocument, one
 * image per PrintPage event, each scaled to fit the sheet with its aspect ratio kept. A finally
 * block deletes the folder and every image, whether rendering or printing succeeds or throws.
 * RenderPages throws InvalidOperationException when pdftoppm fails or writes no image, so nothing
 * is printed in those cases.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;

namespace pDocProAutomaticOriginator
{
    /// <summary>
    /// Prints a range of pages of a PDF on the default printer. The pages are rendered by
    /// poppler's pdftoppm and printed one image per sheet through PrintDocument.
    /// </summary>
    public class PdfPrint
    {
        /// <summary>
        /// Passed to pdftoppm as -r, its resolution in dots per inch; higher values give sharper
        /// prints and larger temporary images.
        /// </summary>
        private const int RESOLUTION = 150;

        private readonly string _pdfPath;
        private readonly int _fromPage;
        private readonly int _toPage;
        private readonly string _openPassword;

        public PdfPrint(string pdfPath, int fromPage, int toPage, string openPassword)
        {
            // Backslashes become the platform separator, so Windows-style paths also work where
            // the separator is '/'.
            _pdfPath = pdfPath.Replace('\\', Path.DirectorySeparatorChar);
            _fromPage = fromPage;
            _toPage = toPage;
            _openPassword = openPassword;
        }

        public void Print()
        {
            // The GUID in the folder name keeps two concurrent prints from sharing or deleting
            // each other's images.
            string pagesFolder = Path.Combine(Path.GetTempPath(), "PdfPrint" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pagesFolder);
            try
            {
                string[] pages = RenderPages(pagesFolder);
                // Index of the next image to print; the PrintPage handler advances it and ends the
                // job after the last image.
                int next = 0;
                PrintDocument document = new PrintDocument();
                document.DocumentName = Path.GetFileName(_pdfPath);
                document.PrintPage += (sender, e) =>
                {
                    using (Image page = Image.FromFile(pages[next]))
                    {
                        Rectangle area = e.PageBounds;
                        // The smaller ratio makes the image fit both ways. For example, a 1200 by
                        // 1800 pixel image on bounds of 850 by 1100 gives ratios 0.708 and 0.611,
                        // so 0.611 is used and the image is drawn 733 by 1100.
                        float scale = Math.Min((float)area.Width / page.Width, (float)area.Height / page.Height);
                        e.Graphics.DrawImage(page, area.X, area.Y, page.Width * scale, page.Height * scale);
                    }
                    next++;
                    // Another page is requested while images remain; with a single image the job
                    // ends after the first call.
                    e.HasMorePages = next < pages.Length;
                };
                document.Print();
            }
            finally
            {
                // Runs after printing or on any exception, removing the folder and every rendered
                // image.
                Directory.Delete(pagesFolder, true);
            }
        }

        /// <summary>Renders the pages as PNG files in the folder, in page order.</summary>
        private string[] RenderPages(string folder)
        {
            // Builds arguments such as -png -r 150 -f 2 -l 3 "doc.pdf" "<folder>/page", and
            // pdftoppm adds each page number to the prefix. The user password is quoted with its
            // inner quotes escaped, and it is left out when empty.
            string arguments = "-png -r " + RESOLUTION + " -f " + _fromPage + " -l " + _toPage
                + (string.IsNullOrEmpty(_openPassword) ? "" : " -upw \"" + _openPassword.Replace("\"", "\\\"") + "\"")
                + " \"" + _pdfPath + "\" \"" + Path.Combine(folder, "page") + "\"";
            ProcessStartInfo start = new ProcessStartInfo("pdftoppm", arguments)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            using (Process process = Process.Start(start))
            {
                // Standard error is read to the end before WaitForExit, so a full error pipe
                // cannot leave the child blocked while this thread waits for it to exit.
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("The pages of " + Path.GetFileName(_pdfPath) + " could not be rendered: " + errors.Trim());
                }
            }
            // Ordinal order matches page order only while the page numbers in the file names all
            // have the same width.
            string[] pages = Directory.GetFiles(folder, "page*.png").OrderBy(page => page, StringComparer.Ordinal).ToArray();
            // A rendering that exits with 0 but writes no image is reported as an empty page
            // range.
            if (pages.Length == 0)
            {
                throw new InvalidOperationException("The document " + Path.GetFileName(_pdfPath) + " has no pages from " + _fromPage + " to " + _toPage + ".");
            }
            return pages;
        }
    }
}
