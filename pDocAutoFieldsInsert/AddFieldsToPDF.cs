using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace pDocAutoFieldsInsert
{
    /// <summary>
    /// Adds the empty signature fields that a field-definition file lists to a PDF, in place.
    /// A definition file looks like this (TargetClient is optional and read by the Automatic
    /// Originator; coordinates are PDF points from the page's lower-left corner):
    /// <code>
    /// &lt;FieldDefinitions&gt;
    ///   &lt;TargetClient&gt;127.0.0.1&lt;/TargetClient&gt;
    ///   &lt;Field Name="PatientSignature" Page="1" Left="72" Bottom="90" Right="272" Top="130" /&gt;
    /// &lt;/FieldDefinitions&gt;
    /// </code>
    /// </summary>
    public class AddFieldsToPDF
    {
        /// <summary>Why the last call failed, for the log.</summary>
        public string logMessage;

        /// <summary>Why the last call failed, for the operator.</summary>
        public string ErrorMessage;

        /// <summary>The fields that were skipped, for the log.</summary>
        public string fldAddFailMsg;

        /// <summary>The names of the fields added by the last call.</summary>
        public List<string> _SignatureFieldsList = new List<string>();

        private class FieldDefinition
        {
            public string Name;
            public int Page;
            public Rectangle Area;
        }

        /// <summary>
        /// Adds the fields defined in fieldDefinitionXmlPath to pdfFilePath, opening it with
        /// openPassword when one is given. The new PDF is first written to workFolder.
        /// </summary>
        /// <returns>false, with ErrorMessage and logMessage set, when the definition is bad, a
        /// page is missing or the PDF cannot be read or written.</returns>
        public bool AddFieldToPDF(string pdfFilePath, string fieldDefinitionXmlPath, string workFolder, string openPassword)
        {
            logMessage = string.Empty;
            ErrorMessage = string.Empty;
            fldAddFailMsg = string.Empty;
            _SignatureFieldsList = new List<string>();

            List<FieldDefinition> definitions;
            try
            {
                definitions = XDocument.Load(fieldDefinitionXmlPath).Root.Elements("Field").Select(field => new FieldDefinition
                {
                    Name = (string)field.Attribute("Name"),
                    Page = int.Parse((string)field.Attribute("Page"), CultureInfo.InvariantCulture),
                    Area = new Rectangle(Coordinate(field, "Left"), Coordinate(field, "Bottom"), Coordinate(field, "Right"), Coordinate(field, "Top"))
                }).ToList();
                if (definitions.Count == 0 || definitions.Any(definition => string.IsNullOrEmpty(definition.Name)))
                {
                    throw new FormatException("Every Field needs a Name, and at least one Field is needed.");
                }
            }
            catch (Exception ex)
            {
                return Fail("The field definition file " + Path.GetFileName(fieldDefinitionXmlPath) + " is not valid.", ex);
            }

            string tempFilePath = Path.Combine(workFolder, Guid.NewGuid().ToString("N") + ".tmp");
            PdfReader reader = null;
            try
            {
                // The callers have the open password only; stamping also needs the owner's.
                PdfReader.AllowOpenWithFullPermissions = true;
                reader = string.IsNullOrEmpty(openPassword) ? new PdfReader(pdfFilePath) : new PdfReader(pdfFilePath, Encoding.ASCII.GetBytes(openPassword));
                FieldDefinition missingPage = definitions.FirstOrDefault(definition => definition.Page < 1 || definition.Page > reader.NumberOfPages);
                if (missingPage != null)
                {
                    return Fail("The field " + missingPage.Name + " is defined on page " + missingPage.Page + ", but " + Path.GetFileName(pdfFilePath) + " has " + reader.NumberOfPages + " page(s).", null);
                }
                using (FileStream output = new FileStream(tempFilePath, FileMode.Create))
                {
                    PdfStamper stamper = new PdfStamper(reader, output, '\0', true);
                    StringBuilder skipped = new StringBuilder();
                    foreach (FieldDefinition definition in definitions)
                    {
                        if (reader.AcroFields.Fields.ContainsKey(definition.Name) || _SignatureFieldsList.Contains(definition.Name))
                        {
                            skipped.AppendLine("The field " + definition.Name + " already exists in " + Path.GetFileName(pdfFilePath) + " and was not added.");
                            continue;
                        }
                        PdfFormField field = PdfFormField.CreateSignature(stamper.Writer);
                        field.FieldName = definition.Name;
                        field.SetWidget(definition.Area, PdfAnnotation.HighlightInvert);
                        field.Flags = PdfAnnotation.FLAGS_PRINT;
                        stamper.AddAnnotation(field, definition.Page);
                        _SignatureFieldsList.Add(definition.Name);
                    }
                    stamper.Close();
                    fldAddFailMsg = skipped.ToString();
                }
                reader.Close();
                reader = null;
                File.Copy(tempFilePath, pdfFilePath, true);
                return true;
            }
            catch (Exception ex)
            {
                return Fail("The signature fields could not be added to " + Path.GetFileName(pdfFilePath) + ".", ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (File.Exists(tempFilePath))
                {
                    File.Delete(tempFilePath);
                }
            }
        }

        private static float Coordinate(XElement field, string name)
        {
            return float.Parse((string)field.Attribute(name), CultureInfo.InvariantCulture);
        }

        private bool Fail(string message, Exception ex)
        {
            ErrorMessage = message;
            logMessage = "AddFieldsToPDF :: AddFieldToPDF :: " + message + (ex == null ? "" : " EXCEPTION = " + ex.Message);
            _SignatureFieldsList = new List<string>();
            return false;
        }
    }
}
