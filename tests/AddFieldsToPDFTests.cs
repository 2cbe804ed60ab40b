/*
 * Tests for AddFieldsToPDF.AddFieldToPDF. Each test writes a field-definition XML into a temporary
 * folder of its own, runs the adder on a PDF built by Pdf.Create, then reopens the PDF with
 * iTextSharp to check the signature fields' names, pages, rectangles and encryption. The failing
 * cases also check that the PDF on disk is left byte for byte as it was. xUnit creates a new
 * instance for every test, so the constructor and Dispose give each test a fresh folder and delete
 * it afterwards.
 */
using System;
using System.IO;
using iTextSharp.text.pdf;
using pDocAutoFieldsInsert;
using Xunit;

namespace pDocPro.Tests
{
    public class AddFieldsToPDFTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format is 32 hex digits without hyphens, so every instance gets its own
        /// folder name and parallel or leftover runs cannot share files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "AddFieldsToPDFTests" + Guid.NewGuid().ToString("N"));

        public AddFieldsToPDFTests()
        {
            // The folder must exist before Definition or Pdf.Create write into it.
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // The recursive delete removes the PDFs, the definition file and anything else a test
            // or the adder left behind.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Each call overwrites the same Form.XML with a FieldDefinitions root that holds a
        /// TargetClient element followed by the given Field elements; an empty argument leaves a
        /// root with no Field at all, which the Theory below expects to be refused.
        /// </summary>
        private string Definition(string fields)
        {
            string path = Path.Combine(_folder, "Form.XML");
            File.WriteAllText(path, "<FieldDefinitions><TargetClient>127.0.0.1</TargetClient>" + fields + "</FieldDefinitions>");
            return path;
        }

        [Fact]
        public void AddsEachFieldOnItsPageAndRectangle()
        {
            // The form is created with 2 pages, so Patient goes on the last page and Witness on
            // the first.
            string pdf = Pdf.Create(Path.Combine(_folder, "Form.pdf"), 2);
            AddFieldsToPDF addFields = new AddFieldsToPDF();

            // The output folder is passed with a trailing separator here and without one in the
            // other tests; the last argument is the open password, empty for an unprotected PDF.
            bool added = addFields.AddFieldToPDF(pdf, Definition(
                "<Field Name=\"Patient\" Page=\"2\" Left=\"72\" Bottom=\"90\" Right=\"272\" Top=\"130\" />" +
                "<Field Name=\"Witness\" Page=\"1\" Left=\"300\" Bottom=\"90\" Right=\"500\" Top=\"130\" />"), _folder + Path.DirectorySeparatorChar, "");

            Assert.True(added, addFields.logMessage);
            // The list keeps the order of the definition file, Patient then Witness, and not the
            // order of the pages.
            Assert.Equal(new[] { "Patient", "Witness" }, addFields._SignatureFieldsList);
            PdfReader reader = Pdf.Open(pdf);
            float[] position = reader.AcroFields.GetFieldPositions("Patient");
            // GetFieldPositions gives five floats per widget: page, left, bottom, right, top. With
            // one widget this is page 2 followed by the Left, Bottom, Right and Top attributes
            // exactly as written.
            Assert.Equal(new float[] { 2, 72, 90, 272, 130 }, position);
            Assert.Equal(1f, reader.AcroFields.GetFieldPositions("Witness")[0]);
            Assert.Equal(AcroFields.FIELD_TYPE_SIGNATURE, reader.AcroFields.GetFieldType("Patient"));
            reader.Close();
            // No *.tmp file may remain in the folder the adder was given once it has finished.
            Assert.Empty(Directory.GetFiles(_folder, "*.tmp"));
        }

        [Fact]
        public void OpensAPasswordProtectedPdfWithItsOpenPassword()
        {
            // The PDF is encrypted with an open password and a different owner password.
            string pdf = Pdf.Create(Path.Combine(_folder, "Secret.pdf"), 1, "secret", -1, "ownerpw");
            string definition = Definition("<Field Name=\"Signer\" Page=\"1\" Left=\"72\" Bottom=\"90\" Right=\"272\" Top=\"130\" />");
            AddFieldsToPDF addFields = new AddFieldsToPDF();

            // Without the open password the call returns false; the same instance is then reused
            // with the right password and must succeed.
            Assert.False(addFields.AddFieldToPDF(pdf, definition, _folder, ""));
            Assert.True(addFields.AddFieldToPDF(pdf, definition, _folder, "secret"), addFields.logMessage);

            PdfReader reader = Pdf.Open(pdf, "secret");
            // The saved result must still be encrypted and must open with the same open password.
            Assert.True(reader.IsEncrypted());
            Assert.NotNull(reader.AcroFields.GetFieldPositions("Signer"));
            reader.Close();
        }

        [Fact]
        public void SkipsAFieldWhoseNameIsAlreadyInTheForm()
        {
            string pdf = Pdf.Create(Path.Combine(_folder, "Form.pdf"));
            string definition = Definition("<Field Name=\"Signer\" Page=\"1\" Left=\"72\" Bottom=\"90\" Right=\"272\" Top=\"130\" />");
            // The first run adds Signer; a second run of the same definition on the same file
            // follows.
            Assert.True(new AddFieldsToPDF().AddFieldToPDF(pdf, definition, _folder, ""));

            AddFieldsToPDF again = new AddFieldsToPDF();
            // A name that is already in the form does not fail the call: it still returns true.
            Assert.True(again.AddFieldToPDF(pdf, definition, _folder, ""));

            Assert.Empty(again._SignatureFieldsList);
            // The skipped name is reported in fldAddFailMsg, and _SignatureFieldsList stays empty
            // because nothing was added.
            Assert.Contains("Signer", again.fldAddFailMsg);
        }

        /// <summary>
        /// Cases: a Field without Top, a definition with no Field, and a Field on page 3 of a
        /// 2-page PDF; each one must be refused with its own message.
        /// </summary>
        [Theory]
        [InlineData("<Field Name=\"Signer\" Page=\"1\" Left=\"72\" Bottom=\"90\" Right=\"272\" />", "is not valid")]
        [InlineData("", "is not valid")]
        [InlineData("<Field Name=\"Signer\" Page=\"3\" Left=\"72\" Bottom=\"90\" Right=\"272\" Top=\"130\" />", "page 3")]
        public void RefusesABadDefinitionOrAMissingPage(string fields, string message)
        {
            string pdf = Pdf.Create(Path.Combine(_folder, "Form.pdf"), 2);
            // The bytes are read before the call so the test can prove that a refused definition
            // leaves the PDF untouched.
            byte[] before = File.ReadAllBytes(pdf);
            AddFieldsToPDF addFields = new AddFieldsToPDF();

            Assert.False(addFields.AddFieldToPDF(pdf, Definition(fields), _folder, ""));

            Assert.Contains(message, addFields.ErrorMessage);
            Assert.NotEmpty(addFields.logMessage);
            Assert.Equal(before, File.ReadAllBytes(pdf));
        }

        [Fact]
        public void RefusesAFileThatIsNotAPdf()
        {
            string pdf = Path.Combine(_folder, "Broken.pdf");
            // Plain text under a .pdf name; the adder has to fail while reading it, so the
            // exception is logged and the user gets the generic "could not be added" message.
            File.WriteAllText(pdf, "not a PDF");
            AddFieldsToPDF addFields = new AddFieldsToPDF();

            Assert.False(addFields.AddFieldToPDF(pdf, Definition("<Field Name=\"Signer\" Page=\"1\" Left=\"72\" Bottom=\"90\" Right=\"272\" Top=\"130\" />"), _folder, ""));

            Assert.Contains("could not be added", addFields.ErrorMessage);
            Assert.Contains("EXCEPTION", addFields.logMessage);
        }
    }
}
