/*
 * Provides extension helpers for building and comparing DrawingML text content. Paragraph text is
 * split on Environment.NewLine into one run per line, separated by Break elements. Each run gets a
 * RunProperties holding language, bold, optional size and an optional scheme colour fill, and the
 * properties are appended before the Text. The IsEqualTo overloads compare simple attribute values
 * through a shared chain of null and HasValue checks. Image part types are also mapped to
 * content-type strings.
 */
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using System;

namespace DocumentFormat.OpenXml
{
    public static class OpenXmlExtensions
    {
        /// <summary>
        /// Appends the child, so that an element can be built with a collection initializer, e.g.
        /// new SolidFill { new SchemeColor() }.
        /// </summary>
        public static void Add(this OpenXmlElement element, OpenXmlElement child)
        {
            element.AppendChild(child);
        }

        /// <summary>
        /// Deep-clones the element, including all descendants, and casts the copy back to the
        /// caller's static type so no cast is needed at the call site.
        /// </summary>
        public static T CloneElement<T>(this T value) where T : OpenXmlElement
        {
            return (T)value.CloneNode(true);
        }

        /// <summary>
        /// Every IsEqualTo overload runs the same ordered checks: one null gives false, both null
        /// gives true, both lacking a value gives true, only one having a value gives false, and
        /// otherwise the underlying values are compared; for example two unset BooleanValues are
        /// equal, while an unset one and one holding true are not.
        /// </summary>
        public static bool IsEqualTo(this BooleanValue thisValue, BooleanValue value)
        {
            if (ExclusiveNull(thisValue, value))
                return false;

            if (AreNull(thisValue, value))
                return true;

            // Both arguments are non-null by this point, so this step only asks whether neither
            // holds a value.
            if (AreNullValue(thisValue, value))
                return true;

            if (ExclusiveHasValue(thisValue, value))
                return false;

            // Reached only when both instances exist and both hold a value, so reading Value here
            // is guarded by the earlier steps.
            return thisValue.Value.Equals(value.Value);
        }

        public static bool IsEqualTo(this StringValue thisValue, StringValue value)
        {
            if (ExclusiveNull(thisValue, value))
                return false;

            if (AreNull(thisValue, value))
                return true;

            if (AreNullValue(thisValue, value))
                return true;

            if (ExclusiveHasValue(thisValue, value))
                return false;

            return thisValue.Value.Equals(value.Value);
        }

        public static bool IsEqualTo(this UInt32Value thisValue, UInt32Value value)
        {
            if (ExclusiveNull(thisValue, value))
                return false;

            if (AreNull(thisValue, value))
                return true;

            if (AreNullValue(thisValue, value))
                return true;

            if (ExclusiveHasValue(thisValue, value))
                return false;

            return thisValue.Value.Equals(value.Value);
        }

        public static bool IsEqualTo<T>(this EnumValue<T> thisValue, EnumValue<T> value) where T : struct
        {
            if (ExclusiveNull(thisValue, value))
                return false;

            if (AreNull(thisValue, value))
                return true;

            if (AreNullValue(thisValue, value))
                return true;

            if (ExclusiveHasValue(thisValue, value))
                return false;

            return thisValue.Value.Equals(value.Value);
        }

        internal static bool ExclusiveNull(object x, object y)
        {
            return ((x == null) && (y != null)) || ((x != null) && (y == null));
        }

        /// <summary>
        /// Returns false when both are null, so a pair of missing attributes is not reported as a
        /// mismatch.
        /// </summary>
        internal static bool ExclusiveHasValue<T>(OpenXmlSimpleValue<T> x, OpenXmlSimpleValue<T> y) where T : struct
        {
            if (AreNull(x, y))
                return false;

            return (x.HasValue && (!y.HasValue)) || ((!x.HasValue) && y.HasValue);
        }

        internal static bool ExclusiveHasValue<T>(EnumValue<T> x, EnumValue<T> y) where T : struct
        {
            if (AreNull(x, y))
                return false;

            return (x.HasValue && (!y.HasValue)) || ((!x.HasValue) && y.HasValue);
        }

        internal static bool ExclusiveHasValue(OpenXmlSimpleType x, OpenXmlSimpleType y)
        {
            if (AreNull(x, y))
                return false;

            return (x.HasValue && (!y.HasValue)) || ((!x.HasValue) && y.HasValue);
        }

        internal static bool AreNull(object x, object y)
        {
            return (x == null) && (y == null);
        }

        /// <summary>
        /// A null on either side counts as "no value"; the IsEqualTo callers have already ruled out
        /// the null cases before calling this.
        /// </summary>
        internal static bool AreNullValue<T>(OpenXmlSimpleValue<T> x, OpenXmlSimpleValue<T> y) where T : struct
        {
            if ((x == null) || (y == null))
                return true;

            return (!x.HasValue) && (!y.HasValue);
        }

        internal static bool AreNullValue<T>(EnumValue<T> x, EnumValue<T> y) where T : struct
        {
            if ((x == null) || (y == null))
                return true;

            return (!x.HasValue) && (!y.HasValue);
        }

        internal static bool AreNullValue(OpenXmlSimpleType x, OpenXmlSimpleType y)
        {
            if ((x == null) || (y == null))
                return true;

            return (!x.HasValue) && (!y.HasValue);
        }




        /// <summary>
        /// DrawingML luminance values are in thousandths of a percent, so this scales the Text1
        /// scheme colour's luminance to 75% and then adds a 25% offset, giving a colour 25%
        /// lighter; the fill is appended to the given properties and also returned.
        /// </summary>
        public static SolidFill SetColourText1Lighter25Percent(this RunProperties runProperties)
        {
            var solidFill = new SolidFill
                                {
                                    new SchemeColor(
                                        new LuminanceModulation { Val = 75000 },
                                        new LuminanceOffset { Val = 25000 })
                                    {Val = SchemeColorValues.Text1}
                                };
            runProperties.Append(solidFill);

            return solidFill;
        }

        /// <summary>
        /// With only a 75% luminance modulation and no offset, the Text2 colour keeps 75% of its
        /// luminance, which makes it 25% darker.
        /// </summary>
        public static SolidFill SetColourText2Darker25Percent(this RunProperties runProperties)
        {
            var solidFill = new SolidFill
                                {
                                    new SchemeColor(new LuminanceModulation { Val = 75000 })
                                    {Val = SchemeColorValues.Text2}
                                };
            runProperties.Append(solidFill);

            return solidFill;
        }
        /// <summary>
        /// The shorter overloads pass false for bold and colour and 0 for the size, and 0 means no
        /// FontSize is written.
        /// </summary>
        public static Run AddNewRunText(this Paragraph paragraph, string text)
        {
            return paragraph.AddNewRunText(text, false, false);
        }

        public static Run AddNewRunText(this Paragraph paragraph, string text, bool bold)
        {
            return paragraph.AddNewRunText(text, bold, false);
        }

        public static Run AddNewRunText(this Paragraph paragraph, string text, int fontSizeInPoints)
        {
            return paragraph.AddNewRunText(text, false, false, fontSizeInPoints);
        }

        public static Run AddNewRunText(this Paragraph paragraph, string text, bool bold, int fontSizeInPoints)
        {
            return paragraph.AddNewRunText(text, bold, false, fontSizeInPoints);
        }

        public static Run AddNewRunText(this Paragraph paragraph, string text, bool bold, bool setColourText1Lighter25Percent)
        {
            return paragraph.AddNewRunText(text, bold, setColourText1Lighter25Percent, 0);
        }
        public static Run AddNewRunText(this Paragraph paragraph, string text, bool bold, bool setColourText1Lighter25Percent, int fontSizeInPoints)
        {
            Run run = null;
            // Null text becomes one empty line, and Split always returns at least one element, so
            // the method always appends a run and the returned run is never null; "a" +
            // Environment.NewLine + "b" produces run "a", a Break, then run "b".
            string[] lines = (text ?? string.Empty).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                // Line breaks go between runs in the paragraph, since a run holds only properties
                // and a single Text element.
                if (i > 0)
                    paragraph.Append(new Break());

                run = new Run();
                // Properties are set before the text is appended, so they precede the Text element
                // in the run.
                run.SetProperties(bold, setColourText1Lighter25Percent, fontSizeInPoints);
                run.Append(new Text(lines[i]));

                paragraph.Append(run);
            }

            // Only the last run created is returned, so styling the result after the call affects
            // just the final line.
            return run;
        }

        public static RunProperties SetProperties(this Run run, int fontSizeInPoints)
        {
            return run.SetProperties(false, false, fontSizeInPoints);
        }

        /// <summary>
        /// Language and Bold are always written, even when bold is false; the properties are
        /// appended to the run and also returned so the caller can adjust them.
        /// </summary>
        public static RunProperties SetProperties(this Run run, bool bold, bool setColourText1Lighter25Percent, int fontSizeInPoints)
        {
            var runProperties = new RunProperties { Language = "en-AU", Bold = bold };

            // FontSize is stored in hundredths of a point, so 12 becomes 1200; a size of 0 or a
            // negative size leaves the attribute unset.
            if (fontSizeInPoints > 0)
                runProperties.FontSize = fontSizeInPoints * 100;

            if (setColourText1Lighter25Percent)
                runProperties.SetColourText1Lighter25Percent();

            run.Append(runProperties);

            return runProperties;
        }

        /// <summary>
        /// Creates a separate RunProperties that holds only the colour fill and appends it, rather
        /// than changing properties the run may already have.
        /// </summary>
        public static RunProperties SetColourText1Lighter25Percent(this Run run)
        {
            var runProperties = new RunProperties();
            runProperties.SetColourText1Lighter25Percent();

            run.Append(runProperties);

            return runProperties;
        }



        public static void AppendBreak(this Run run)
        {
            run.Append(new Break());
        }

        /// <summary>
        /// A null string still appends an empty Text element, so the run always gets some text
        /// content.
        /// </summary>
        public static void Append(this Run run, string text)
        {
            if (text == null)
            {
                run.Append(new Text());
                return;
            }

            // Only the exact Environment.NewLine sequence splits the text, so on a platform where
            // it is "\r\n" a bare "\n" stays inside a single Text element.
            string[] tokens = text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            bool firstToken = true;
            foreach (string token in tokens)
            {
                if (firstToken)
                    firstToken = false;
                else
                    run.AppendBreak();

                run.Append(new Text(token));
            }
        }

        /// <summary>
        /// Maps each listed image type to its MIME content-type string.
        /// </summary>
        public static string GetContentType(this ImagePartType imageType)
        {
            switch (imageType)
            {
                case ImagePartType.Bmp:
                    return "image/bmp";

                case ImagePartType.Gif:
                    return "image/gif";

                case ImagePartType.Png:
                    return "image/png";

                case ImagePartType.Tiff:
                    return "image/tiff";

                case ImagePartType.Icon:
                    return "image/x-icon";

                case ImagePartType.Pcx:
                    return "image/x-pcx";

                case ImagePartType.Jpeg:
                    return "image/jpeg";

                case ImagePartType.Emf:
                    return "image/x-emf";

                case ImagePartType.Wmf:
                    return "image/x-wmf";

                default:
                    // Any ImagePartType value not listed above throws here rather than returning a
                    // guessed content type.
                    throw new ArgumentOutOfRangeException(nameof(imageType));
            }
        }



    }
}
