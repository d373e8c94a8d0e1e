using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Dravidor.Business;
using System;
using System.Runtime.InteropServices;

namespace Dravidor.Office
{
    public static class PowerPointExtensions

    {
        /// <summary>
        /// Get custom property
        /// </summary>
        /// <param name="presentation"></param>
        /// <param name="propertyName"></param>
        /// <returns>null if no exist (no exception thrown)</returns>
        public static DocumentProperty GetCustomProperty(this Presentation presentation, string propertyName) 
        {
            // Swallows every error so a missing property reads as null, matching the documented
            // contract.
            try
            {
                if (presentation != null)
                {
                    DocumentProperties properties = (DocumentProperties)presentation.CustomDocumentProperties;
                    // Indexing by a missing name throws; the catch below turns that into a null
                    // return.
                    DocumentProperty property = properties[propertyName];

                    return property;
                }
            }
            catch (System.Exception ex)            
            {
                ex.Dump();
            }

            return null;
        }

        /// <summary>
        /// Set custom property
        /// If a property exits with the same type then it value is simply replaced otherwise a right type property is created
        /// </summary>
        /// <param name="presentation"></param>
        /// <param name="propertyName"></param>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DocumentProperty SetCustomProperty(this Presentation presentation, string propertyName, MsoDocProperties type, object value) 
        {
            DocumentProperty property;

            try
            {
                property = GetCustomProperty(presentation, propertyName);
                if (property != null)
                {
                    if (property.Type == type)
                        property.Value = value;
                    else
                    {
                        // A property's type cannot be changed in place, so one of another type is
                        // deleted and added again below with the requested type.
                        property.Delete();
                        property = (DocumentProperty)null;
                    }
                }
                // Reached both when no property existed and when one was just deleted for a type
                // mismatch.
                if (property == null)
                {
                    DocumentProperties properties = (DocumentProperties)presentation.CustomDocumentProperties;
                    // The false argument makes it a plain value, not linked to document content.
                    property = properties.Add(propertyName, false, type, value);
                }
            }
            catch (System.Exception ex)
            {
                ex.Dump();
                // Any COM failure yields null instead of throwing, so callers such as the string
                // and guid setters fail silently.
                return null;
            }

            return property;
        }


        /// <summary>
        /// Remove custom property
        /// </summary>
        /// <param name="presentation"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static bool RemoveCustomProperty(this Presentation presentation, string propertyName) {
            // A missing property or a null presentation makes this return false without throwing.
            DocumentProperty property = GetCustomProperty(presentation, propertyName);
            if (property != null)
            {
                property.Delete();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get a custom property of string type
        /// </summary>
        /// <param name="presentation"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static string GetCustomStringProperty(this Presentation presentation, string propertyName)
        {
            DocumentProperty property = GetCustomProperty(presentation, propertyName);
            if (property != null)
            {
                // A property of any type is accepted here; a number or date comes back as its
                // string form.
                return property.Value.ToString();
            }

            return null;
        }

        /// <summary>
        /// Set a custom string property
        /// </summary>
        /// <param name="presentation"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        public static void SetCustomStringProperty(this Presentation presentation, string propertyName, string value) {
            SetCustomProperty(presentation, propertyName, MsoDocProperties.msoPropertyTypeString, value);
        }

        /// <summary>
        /// Get a custom property of Guid type from a string property
        /// </summary>
        /// <param name="presentation"></param>
        /// <param name="propertyName"></param>
        /// <returns>null if property not found</returns>
        public static Guid? GetCustomGuidProperty(this Presentation presentation, string propertyName)
        {
            string str = GetCustomStringProperty(presentation, propertyName);
            if (str != null)
            {
                // A value that is present but not a valid guid also gives null, the same as a
                // missing property.
                if (Guid.TryParse(str, out Guid guid))
                    return guid;
            }

            return null;
        }

        /// <summary>
        /// Set a custom guid property from a string property
        /// </summary>
        /// <param name="presentation"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        public static void SetCustomGuidProperty(this Presentation presentation, string propertyName, Guid value)
        {
            // Guids are stored as text, so reading one back goes through the string property and
            // TryParse.
            SetCustomProperty(presentation, propertyName, MsoDocProperties.msoPropertyTypeString, value.ToString());
        }

        /// <summary>
        /// Save As. If the document is already opened it used that, otherwise it opens it (and eventually it closes it after SaveAs if it opened the document).
        /// </summary>
        /// <param name="oldFilePath"></param>
        /// <param name="newFilePath"></param>
        /// <param name="application">PowerPoint application</param>
        /// <param name="applicationDocument">currently open in the application document</param>
        public static void SaveAs(string oldFilePath, string newFilePath, Application application = null, object applicationDocument = null)
        {
            bool wasAlreadyOpen = false;
            Application application2 = application;
            if (application2 == null)
                application2 = new Application();
            Presentation presentation = (Presentation)null;

            try
            {
                // The caller's document object is tried first, then the path; wasAlreadyOpen
                // decides below whether this call owns the presentation.
                presentation = OpenPresentation(application2.Presentations, oldFilePath, applicationDocument, out wasAlreadyOpen);
                if (presentation != null)
                    presentation.SaveAs(newFilePath, PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoTriStateMixed);
            }
            finally
            {
                // Closing is skipped when the presentation was found already open, so a document
                // the user is editing is never closed by a save under a new name.
                if (!wasAlreadyOpen && presentation != null)
                    presentation.Close();

                // Releases only an application created above; one passed in by the caller is left
                // alive.
                if (application2 != application)
                    Marshal.FinalReleaseComObject((object)application2);
            }
        }

        /// <summary>
        /// Get custom property of bool type
        /// </summary>
        /// <param name="presentation"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static bool? GetCustomBoolProperty(this Presentation presentation, string propertyName)
        {
            DocumentProperty property = GetCustomProperty(presentation, propertyName);
            if (property != null)
            {
                try
                {
                    // Convert.ToBoolean throws on text it cannot read, such as a word that isn't
                    // true or false; that case is logged and returns null.
                    bool str = Convert.ToBoolean(property.Value);
                    return str;
                }
                catch (System.Exception ex) 
                {                    
                    ex.Dump();
                }
            }

            return null;
        }

        /// <summary>
        /// Set custom property of bool type
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        public static void SetCustomBoolProperty(this Presentation workbook, string propertyName, bool value)
        {
            SetCustomProperty(workbook, propertyName, MsoDocProperties.msoPropertyTypeBoolean, value);
        }



        /// <summary>
        /// Save As Pdf. If the document is already opened it used that, otherwise it opens it (and eventually it closes it after SaveAs if it opened the document).
        /// </summary>
        /// <param name="docFilePath"></param>
        /// <param name="pdfFilePath"></param>
        /// <param name="application">PowerPoint application</param>
        public static void SaveAsPdf(this string docFilePath, string pdfFilePath, Application application = null)
        {
            bool wasAlreadyOpen = false;
            Application application2 = application;
            if (application2 == null)
                application2 = new Application();
            Presentation presentation = (Presentation)null;

            try
            {
                // No document object is given here, so only a presentation already open at the
                // same path is reused.
                presentation = OpenPresentation(application2.Presentations, docFilePath, null, out wasAlreadyOpen);
                if (presentation != null)
                    presentation.ExportAsFixedFormat(pdfFilePath, PpFixedFormatType.ppFixedFormatTypePDF,
                        PpFixedFormatIntent.ppFixedFormatIntentScreen);
            }
            finally
            {
                // Only a presentation this call opened is closed; one the user already had open
                // stays open, and a failed open leaves presentation null so nothing is closed.
                if (!wasAlreadyOpen && presentation != null)
                    presentation.Close();

                // The application is released only when this method created it, so a
                // caller-supplied instance stays usable after the call.
                if (application2 != application)
                    Marshal.FinalReleaseComObject((object)application2);
            }
        }

        public static Presentation OpenPresentation(this Presentations presentations, string filePath, object applicationDocument, out bool wasOpen)
        {
            Presentation presentation;
            
            // The caller's open document is matched first, so an instance already held by the
            // add-in wins over a path lookup that could resolve differently.
            presentation = presentations.GetPresentation(applicationDocument);
            if (presentation == null)
                presentation = presentations.GetPresentation(filePath);

            if (presentation != null)
            {
                wasOpen = true;
                return presentation;
            }

            wasOpen = false;
            // Opened without a window so the user never sees it; the second argument keeps it
            // editable, since SaveAs has to write it out.
            return presentations.Open(filePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
        }

        public static Presentation GetPresentation(this Presentations presentations, string filePath)
        {
            foreach (Presentation presentation in presentations)
            {
                // Paths are compared through PathHelper rather than by string, so different
                // spellings of one file still match.
                if (PathHelper.IsSameFile(presentation.FullName, filePath))
                    return presentation;
            }

            return null;
        }

        public static Presentation GetPresentation(this Presentations presentations, object applicationDocument)
        {
            // Callers that have no open document pass null, which falls straight back to the path
            // lookup.
            if (applicationDocument == null)
                return null;

            foreach (Presentation presentation in presentations)
            {
                // Identity is checked by Equals against the caller's object, not by file path.
                if (presentation.Equals(applicationDocument))
                    return presentation;
            }

            return null;
        }
    }
}
