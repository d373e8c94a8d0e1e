using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.IO;

namespace Dravidor.OpenXml
{
    public abstract partial class DocxCreatorBase : OpenXmlPackageCreatorBase
    {
        /// <summary>
        /// A configured file name takes precedence over LogoImage; LogoImage is used only when no
        /// file name is set. With neither, the header gets no image.
        /// </summary>
        protected void AddCompanyLogo()
        {
            string logoImagePath = base.GetCompanyLogoFileName();
            if (!string.IsNullOrEmpty(logoImagePath))
            {
                // A configured but missing file adds nothing and does not fall back to LogoImage.
                if (!File.Exists(logoImagePath))
                {
                    return;
                }

                // Get the HeaderPart of the Document.
                HeaderPart headerPart = (HeaderPart)MainDocumentPart.GetPartById(ID_HEADER);

                // Add a new ImagePart of the logo's type to the HeaderPart.
                ImagePart imagePart = headerPart.AddImagePart(LogoImagePartType, ID_IMAGE);

                // Feed the ImagePart with the actual Image data.
                using (FileStream stream = new FileStream(logoImagePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // The image part is added before the file is opened, so a read failure leaves
                    // an empty part under ID_IMAGE.
                    imagePart.FeedData(stream);
                }
            }
            else if (LogoImage != null)
            {
                // Get the HeaderPart of the Document.
                HeaderPart headerPart = (HeaderPart)MainDocumentPart.GetPartById(ID_HEADER);

                // Add a new ImagePart of the logo's type to the HeaderPart.
                ImagePart imagePart = headerPart.AddImagePart(LogoImagePartType, ID_IMAGE);

                // Feed the ImagePart with the actual Image data.
                using (var stream = new MemoryStream())
                {
                    LogoImage.Save(stream, LogoImageFormat);
                    // Save leaves the stream positioned at its end; rewinding to zero lets
                    // FeedData read the image bytes instead of an empty remainder.
                    stream.Position = 0;
                    imagePart.FeedData(stream);
                }
            }
        }
    }
}
