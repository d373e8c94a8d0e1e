/*
 * Supplies a disposable base for classes that build an Open XML package. Subclasses provide the
 * package through Package and the writing through Save, while this class adds shared pieces to
 * that package. Create runs Save, and Dispose releases the package. Protected helpers write a
 * fixed Office-style theme into a given ThemePart, an extended-properties part, and core package
 * properties built from GetCompanyName and Title; another helper sizes a company logo. Settings
 * come from virtual methods that return empty strings unless overridden, and static helpers
 * convert millimetres to English Metric Units and map image files or formats to part types.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.ExtendedProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Packaging;
using System.Linq;

namespace Dravidor.OpenXml
{
    /// <summary>
    /// Derived classes must have created the package that Package returns before calling the
    /// protected Add and Set methods or IsDocumentValid, since each of them dereferences Package
    /// without a null check.
    /// </summary>
    public abstract class OpenXmlPackageCreatorBase : IDisposable
    {
        protected const string ID_THEME = "rIdTheme";
        protected const string COMPANY_LOGO = "CompanyLogo";

        /// <summary>
        /// Package that derived classes create; Dispose tolerates null here, but the other members
        /// that read it do not.
        /// </summary>
        protected abstract OpenXmlPackage Package { get; }

        /// <summary>
        /// Writes the package; Create only forwards to it, so a derived class can override Create
        /// to run other steps around the call.
        /// </summary>
        public abstract void Save();

        /// <summary>
        /// Uses 36000 EMUs per millimetre and truncates toward zero, so 15 mm gives 540000 and
        /// 0.00001 mm gives 0.
        /// </summary>
        public static long ToEmu(double mm) => (long)(mm * 36000.0d);

        /// <summary>
        /// Same conversion rendered as text, e.g. 10 mm gives "360000".
        /// </summary>
        public static string ToEmuString(double mm) => ToEmu(mm).ToString();

        /// <summary>
        /// 914400 EMUs make one inch, so 914400 gives 1.0 and 457200 gives 0.5.
        /// </summary>
        public static double ToInches(long emu) => emu / 914400.0d;

        /// <summary>
        /// Multiplies by 72 points per inch before dividing, e.g. 12700 EMUs gives 12700 * 72 /
        /// 914400 = 1.0 point.
        /// </summary>
        public static double ToPoints(long emu) => ToInches(emu * 72);

        /// <summary>
        /// Picks the part type from the extension alone, compared in lower case, so "LOGO.PNG" maps
        /// to Png; the file itself is never opened.
        /// </summary>
        public static ImagePartType ToImagePartType(string fileName)
        {
            var extension = System.IO.Path.GetExtension(fileName).ToLower();
            switch (extension)
            {
                // The default label shares the Bmp branch, so an unlisted extension such as
                // ".svg", or a name with no extension, yields Bmp rather than an error.
                default:
                case ".bmp":
                    return ImagePartType.Bmp;
                case ".emf":
                    return ImagePartType.Emf;
                case ".gif":
                    return ImagePartType.Gif;
                case ".ico":
                    return ImagePartType.Icon;
                case ".jpg":
                case ".jpeg":
                    return ImagePartType.Jpeg;
                case ".pcx":
                    return ImagePartType.Pcx;
                case ".png":
                    return ImagePartType.Png;
                case ".tif":
                case ".tiff":
                    return ImagePartType.Tiff;
                case ".wmf":
                    return ImagePartType.Wmf;
            }
        }

        /// <summary>
        /// Tests the format against each known format in turn; a format not listed, and a null
        /// format, fall through to Bmp.
        /// </summary>
        public static ImagePartType ToImagePartType(ImageFormat format)
        {
            if (format == ImageFormat.Bmp) return ImagePartType.Bmp;
            if (format == ImageFormat.Emf) return ImagePartType.Emf;
            if (format == ImageFormat.Gif) return ImagePartType.Gif;
            if (format == ImageFormat.Icon) return ImagePartType.Icon;
            if (format == ImageFormat.Jpeg) return ImagePartType.Jpeg;
            if (format == ImageFormat.Png) return ImagePartType.Png;
            if (format == ImageFormat.Tiff) return ImagePartType.Tiff;
            if (format == ImageFormat.Wmf) return ImagePartType.Wmf;
            return ImagePartType.Bmp;
        }

        /// <summary>
        /// Target path from the second constructor; derived classes can also set it.
        /// </summary>
        public string FilePath { get; protected set; }

        /// <summary>
        /// Leaves FilePath null for derived classes that set it later.
        /// </summary>
        public OpenXmlPackageCreatorBase()
        {
        }

        public OpenXmlPackageCreatorBase(string path)
        {
            FilePath = path;
        }

        /// <summary>
        /// Releases the package only when Package returns one; an override should call this so the
        /// package is still disposed.
        /// </summary>
        public virtual void Dispose()
        {
            if (Package != null) Package.Dispose();
        }

        public virtual void Create()
        {
            Save();
        }

        /// <summary>
        /// Title written by SetPackageProperties; empty unless a derived class overrides it.
        /// </summary>
        protected virtual string Title => string.Empty;

        /// <summary>
        /// Validates the whole package against the Office 2010 schema on every read, so the result
        /// reflects the package as it is at that moment. Each error's description is passed to
        /// Dump, and the property is true only when no errors were found.
        /// </summary>
        public bool IsDocumentValid
        {
            get
            {
                var validator = new OpenXmlValidator(FileFormatVersions.Office2010);
                var errors = validator.Validate(Package);
                foreach (var item in errors)
                {
                    item.Description.Dump();
                }
                return errors.Any() == false;
            }
        }

        /// <summary>
        /// Creates the extended file properties part under the fixed relationship id
        /// "rIdExtendedFileProperties" and gives it a Properties root holding only a Company
        /// element. Calling it twice asks for the same id again.
        /// </summary>
        protected void AddExtendedFileProperties()
        {
            var extendedFilePropertiesPart = Package.AddNewPart<ExtendedFilePropertiesPart>("rIdExtendedFileProperties");
            var props = new Properties();
            // An empty company name still produces a Company element, just with no text.
            var companyName = GetCompanyName();
            var company = new Company(companyName);
            props.Append(company);
            extendedFilePropertiesPart.Properties = props;
        }

        /// <summary>
        /// Fills the package's core Creator and Title. The creator is the company name, and both
        /// are empty strings when the hooks are not overridden.
        /// </summary>
        protected void SetPackageProperties()
        {
            var documentProps = Package.PackageProperties;
            documentProps.Creator = GetCompanyName();
            documentProps.Title = Title;
        }

        /// <summary>
        /// Builds a complete DrawingML theme in memory and sets it as the root of the given part.
        /// The part must already exist, because this method only assigns its Theme.
        /// </summary>
        protected void AddThemePart(ThemePart part)
        {
            var theme = new Theme() { Name = "Office Theme" };
            // Declares the "a" prefix on the root so the DrawingML children serialize with it.
            theme.AddNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");

            var themeElements = new ThemeElements();

            // The twelve colour slots are appended in the order the schema requires: two dark and
            // light pairs, six accents, then the hyperlink and followed-hyperlink colours.
            var colorScheme = new ColorScheme() { Name = "Office" };
            // The first pair uses system colours with a LastColor value, so they track the
            // viewer's window-text and window colours.
            colorScheme.Append(new Dark1Color(new SystemColor() { Val = SystemColorValues.WindowText, LastColor = "000000" }));
            colorScheme.Append(new Light1Color(new SystemColor() { Val = SystemColorValues.Window, LastColor = "FFFFFF" }));
            colorScheme.Append(new Dark2Color(new RgbColorModelHex() { Val = "1F497D" }));
            colorScheme.Append(new Light2Color(new RgbColorModelHex() { Val = "EEECE1" }));
            colorScheme.Append(new Accent1Color(new RgbColorModelHex() { Val = "4F81BD" }));
            colorScheme.Append(new Accent2Color(new RgbColorModelHex() { Val = "C0504D" }));
            colorScheme.Append(new Accent3Color(new RgbColorModelHex() { Val = "9BBB59" }));
            colorScheme.Append(new Accent4Color(new RgbColorModelHex() { Val = "8064A2" }));
            colorScheme.Append(new Accent5Color(new RgbColorModelHex() { Val = "4BACC6" }));
            colorScheme.Append(new Accent6Color(new RgbColorModelHex() { Val = "F79646" }));
            colorScheme.Append(new Hyperlink(new RgbColorModelHex() { Val = "0000FF" }));
            colorScheme.Append(new FollowedHyperlinkColor(new RgbColorModelHex() { Val = "800080" }));

            // Major (heading) and minor (body) fonts set the Latin face plus east-Asian and
            // complex-script entries, followed by per-script supplemental faces.
            var fontScheme = new FontScheme() { Name = "Office" };

            var majorFont = new MajorFont();
            majorFont.Append(new LatinFont() { Typeface = "Calibri" });
            majorFont.Append(new EastAsianFont() { Typeface = "" });
            majorFont.Append(new ComplexScriptFont() { Typeface = "" });
            majorFont.Append(new SupplementalFont() { Script = "Jpan", Typeface = "ＭＳ ゴシック" });
            majorFont.Append(new SupplementalFont() { Script = "Hang", Typeface = "맑은 고딕" });
            majorFont.Append(new SupplementalFont() { Script = "Hans", Typeface = "宋体" });
            majorFont.Append(new SupplementalFont() { Script = "Hant", Typeface = "新細明體" });
            majorFont.Append(new SupplementalFont() { Script = "Arab", Typeface = "Times New Roman" });
            majorFont.Append(new SupplementalFont() { Script = "Hebr", Typeface = "Times New Roman" });
            majorFont.Append(new SupplementalFont() { Script = "Thai", Typeface = "Angsana New" });
            majorFont.Append(new SupplementalFont() { Script = "Ethi", Typeface = "Nyala" });
            majorFont.Append(new SupplementalFont() { Script = "Beng", Typeface = "Vrinda" });
            majorFont.Append(new SupplementalFont() { Script = "Gujr", Typeface = "Shruti" });
            majorFont.Append(new SupplementalFont() { Script = "Khmr", Typeface = "MoolBoran" });
            majorFont.Append(new SupplementalFont() { Script = "Knda", Typeface = "Tunga" });
            majorFont.Append(new SupplementalFont() { Script = "Guru", Typeface = "Raavi" });
            majorFont.Append(new SupplementalFont() { Script = "Cans", Typeface = "Euphemia" });
            majorFont.Append(new SupplementalFont() { Script = "Cher", Typeface = "Plantagenet Cherokee" });
            majorFont.Append(new SupplementalFont() { Script = "Yiii", Typeface = "Microsoft Yi Baiti" });
            majorFont.Append(new SupplementalFont() { Script = "Tibt", Typeface = "Microsoft Himalaya" });
            majorFont.Append(new SupplementalFont() { Script = "Thaa", Typeface = "MV Boli" });
            majorFont.Append(new SupplementalFont() { Script = "Deva", Typeface = "Mangal" });
            majorFont.Append(new SupplementalFont() { Script = "Telu", Typeface = "Gautami" });
            majorFont.Append(new SupplementalFont() { Script = "Taml", Typeface = "Latha" });
            majorFont.Append(new SupplementalFont() { Script = "Syrc", Typeface = "Estrangelo Edessa" });
            majorFont.Append(new SupplementalFont() { Script = "Orya", Typeface = "Kalinga" });
            majorFont.Append(new SupplementalFont() { Script = "Mlym", Typeface = "Kartika" });
            majorFont.Append(new SupplementalFont() { Script = "Laoo", Typeface = "DokChampa" });
            majorFont.Append(new SupplementalFont() { Script = "Sinh", Typeface = "Iskoola Pota" });
            majorFont.Append(new SupplementalFont() { Script = "Mong", Typeface = "Mongolian Baiti" });
            majorFont.Append(new SupplementalFont() { Script = "Viet", Typeface = "Times New Roman" });
            majorFont.Append(new SupplementalFont() { Script = "Uigh", Typeface = "Microsoft Uighur" });
            majorFont.Append(new SupplementalFont() { Script = "Geor", Typeface = "Sylfaen" });

            // The minor list mirrors the major one script by script and differs only for Jpan,
            // Arab, Hebr, Thai, Khmr and Viet.
            var minorFont = new MinorFont();
            minorFont.Append(new LatinFont() { Typeface = "Calibri" });
            minorFont.Append(new EastAsianFont() { Typeface = "" });
            minorFont.Append(new ComplexScriptFont() { Typeface = "" });
            minorFont.Append(new SupplementalFont() { Script = "Jpan", Typeface = "ＭＳ 明朝" });
            minorFont.Append(new SupplementalFont() { Script = "Hang", Typeface = "맑은 고딕" });
            minorFont.Append(new SupplementalFont() { Script = "Hans", Typeface = "宋体" });
            minorFont.Append(new SupplementalFont() { Script = "Hant", Typeface = "新細明體" });
            minorFont.Append(new SupplementalFont() { Script = "Arab", Typeface = "Arial" });
            minorFont.Append(new SupplementalFont() { Script = "Hebr", Typeface = "Arial" });
            minorFont.Append(new SupplementalFont() { Script = "Thai", Typeface = "Cordia New" });
            minorFont.Append(new SupplementalFont() { Script = "Ethi", Typeface = "Nyala" });
            minorFont.Append(new SupplementalFont() { Script = "Beng", Typeface = "Vrinda" });
            minorFont.Append(new SupplementalFont() { Script = "Gujr", Typeface = "Shruti" });
            minorFont.Append(new SupplementalFont() { Script = "Khmr", Typeface = "DaunPenh" });
            minorFont.Append(new SupplementalFont() { Script = "Knda", Typeface = "Tunga" });
            minorFont.Append(new SupplementalFont() { Script = "Guru", Typeface = "Raavi" });
            minorFont.Append(new SupplementalFont() { Script = "Cans", Typeface = "Euphemia" });
            minorFont.Append(new SupplementalFont() { Script = "Cher", Typeface = "Plantagenet Cherokee" });
            minorFont.Append(new SupplementalFont() { Script = "Yiii", Typeface = "Microsoft Yi Baiti" });
            minorFont.Append(new SupplementalFont() { Script = "Tibt", Typeface = "Microsoft Himalaya" });
            minorFont.Append(new SupplementalFont() { Script = "Thaa", Typeface = "MV Boli" });
            minorFont.Append(new SupplementalFont() { Script = "Deva", Typeface = "Mangal" });
            minorFont.Append(new SupplementalFont() { Script = "Telu", Typeface = "Gautami" });
            minorFont.Append(new SupplementalFont() { Script = "Taml", Typeface = "Latha" });
            minorFont.Append(new SupplementalFont() { Script = "Syrc", Typeface = "Estrangelo Edessa" });
            minorFont.Append(new SupplementalFont() { Script = "Orya", Typeface = "Kalinga" });
            minorFont.Append(new SupplementalFont() { Script = "Mlym", Typeface = "Kartika" });
            minorFont.Append(new SupplementalFont() { Script = "Laoo", Typeface = "DokChampa" });
            minorFont.Append(new SupplementalFont() { Script = "Sinh", Typeface = "Iskoola Pota" });
            minorFont.Append(new SupplementalFont() { Script = "Mong", Typeface = "Mongolian Baiti" });
            minorFont.Append(new SupplementalFont() { Script = "Viet", Typeface = "Arial" });
            minorFont.Append(new SupplementalFont() { Script = "Uigh", Typeface = "Microsoft Uighur" });
            minorFont.Append(new SupplementalFont() { Script = "Geor", Typeface = "Sylfaen" });

            fontScheme.Append(majorFont);
            fontScheme.Append(minorFont);

            // The format scheme holds fill, line, effect and background-fill style lists, each
            // given three entries here and appended in that order.
            var formatScheme = new FormatScheme() { Name = "Office" };

            var fillStyleList = new FillStyleList();
            // PhColor makes the style take the colour of whatever element references it, so one
            // style serves every theme colour.
            var solidFill = new SolidFill(new SchemeColor() { Val = SchemeColorValues.PhColor });

            // Gradient stop positions, tints and saturation values are in thousandths of a
            // percent: position 35000 is 35% along the fill, and tint 37000 is a 37% tint.
            var gradientFillLoop1 = new GradientFill() { RotateWithShape = true };
            var gradientStopList1 = new GradientStopList();

            gradientStopList1.Append(NewGradientStopTint(0, 50000, 300000));
            gradientStopList1.Append(NewGradientStopTint(35000, 37000, 300000));
            gradientStopList1.Append(NewGradientStopTint(100000, 15000, 350000));

            gradientFillLoop1.Append(gradientStopList1);
            // The angle is in 60000ths of a degree, so 16200000 is 270°; Scaled true lets the
            // angle scale with the shape's proportions.
            gradientFillLoop1.Append(new LinearGradientFill() { Angle = 16200000, Scaled = true });

            var gradientFillLoop2 = new GradientFill() { RotateWithShape = true };
            var gradientStopList2 = new GradientStopList();

            // These stops darken the colour with shade, where the first gradient lightened it with
            // tint.
            gradientStopList2.Append(NewGradientStopShade(0, 51000, 130000));
            gradientStopList2.Append(NewGradientStopShade(80000, 93000, 130000));
            gradientStopList2.Append(NewGradientStopShade(100000, 94000, 135000));

            gradientFillLoop2.Append(gradientStopList2);
            gradientFillLoop2.Append(new LinearGradientFill() { Angle = 16200000, Scaled = false });

            fillStyleList.Append(solidFill);
            fillStyleList.Append(gradientFillLoop1);
            fillStyleList.Append(gradientFillLoop2);

            var lineStyleList = new LineStyleList();
            // Widths are in EMUs, and one point is 12700 EMUs, so 9525 is 0.75 pt, 25400 is 2 pt
            // and 38100 is 3 pt.
            lineStyleList.Append(NewOutlineSolidFillSolidDash(9525, NewSchemeColorShade(95000, 105000)));
            lineStyleList.Append(NewOutlineSolidFillSolidDash(25400, new SchemeColor() { Val = SchemeColorValues.PhColor }));
            lineStyleList.Append(NewOutlineSolidFillSolidDash(38100, new SchemeColor() { Val = SchemeColorValues.PhColor }));

            var effectStyleList = new EffectStyleList();
            // All three effect styles use the same shadow recipe. Only the third gets the 3D scene
            // and bevel appended below, so the second and third differ only in those.
            var effectStyle1 = NewEffectStyle(20000, 38000);
            var effectStyle2 = NewEffectStyle(23000, 35000);
            var effectStyle3 = NewEffectStyle(23000, 35000);

            // Pairs a front orthographic camera with a three-point light rig from the top,
            // revolved by 1200000, which is 20° in 60000ths of a degree.
            var scene3D1 = new Scene3DType();
            var bevelCam1 = new Camera() { Preset = PresetCameraValues.OrthographicFront };
            bevelCam1.Append(new Rotation() { Latitude = 0, Longitude = 0, Revolution = 0 });
            scene3D1.Append(bevelCam1);
            var bevelLightRig = new LightRig() { Rig = LightRigValues.ThreePoints, Direction = LightRigDirectionValues.Top };
            bevelLightRig.Append(new Rotation() { Latitude = 0, Longitude = 0, Revolution = 1200000 });
            scene3D1.Append(bevelLightRig);
            var bevel = new Shape3DType();
            // Bevel size is in EMUs: 63500 wide (5 pt) and 25400 high (2 pt).
            bevel.Append(new BevelTop() { Width = 63500, Height = 25400 });

            effectStyle3.Append(scene3D1);
            effectStyle3.Append(bevel);

            effectStyleList.Append(effectStyle1);
            effectStyleList.Append(effectStyle2);
            effectStyleList.Append(effectStyle3);

            // Background fills follow the same pattern: a solid placeholder fill, then two
            // gradient fills, here circular path gradients.
            var backgroundFillStyleList = new BackgroundFillStyleList();

            var solidFill2 = new SolidFill(new SchemeColor { Val = SchemeColorValues.PhColor });

            var gradientFillLoop3 = new GradientFill() { RotateWithShape = true };
            var gradientStopList3 = new GradientStopList();

            gradientStopList3.Append(NewGradientStopTint(0, 40000, 350000));
            gradientStopList3.Append(NewGradientStopTintAndShade(40000, 45000, 99000, 350000));
            gradientStopList3.Append(NewGradientStopShade(100000, 20000, 255000));

            var pathGradient1 = new PathGradientFill() { Path = PathShadeValues.Circle };
            // Edges are in thousandths of a percent and may fall outside 0 to 100000, as the
            // negative top and the 180% bottom do. The second gradient's 50% on every side shrinks
            // the rectangle to the centre point.
            var fillToRect1 = new FillToRectangle() { Left = 50000, Top = -80000, Right = 50000, Bottom = 180000 };
            pathGradient1.Append(fillToRect1);
            gradientFillLoop3.Append(gradientStopList3);
            gradientFillLoop3.Append(pathGradient1);

            var gradientFillLoop4 = new GradientFill() { RotateWithShape = true };
            var gradientStopList4 = new GradientStopList();

            gradientStopList4.Append(NewGradientStopTint(0, 80000, 300000));
            gradientStopList4.Append(NewGradientStopTint(100000, 30000, 200000));

            var pathGradient2 = new PathGradientFill() { Path = PathShadeValues.Circle };
            var fillToRect2 = new FillToRectangle() { Left = 50000, Top = 50000, Right = 50000, Bottom = 50000 };
            pathGradient2.Append(fillToRect2);
            gradientFillLoop4.Append(gradientStopList4);
            gradientFillLoop4.Append(pathGradient2);

            backgroundFillStyleList.Append(solidFill2);
            backgroundFillStyleList.Append(gradientFillLoop3);
            backgroundFillStyleList.Append(gradientFillLoop4);

            formatScheme.Append(fillStyleList);
            formatScheme.Append(lineStyleList);
            formatScheme.Append(effectStyleList);
            formatScheme.Append(backgroundFillStyleList);

            // Appended in the schema order of colour, font, then format; another order would be
            // reported by the validator.
            themeElements.Append(colorScheme);
            themeElements.Append(fontScheme);
            themeElements.Append(formatScheme);

            theme.Append(themeElements);
            theme.Append(new ObjectDefaults());
            theme.Append(new ExtraColorSchemeList());

            // Assigning Theme makes this tree the part's root element, replacing any theme the
            // part held.
            part.Theme = theme;
        }

        #region AddThemePart Helpers

        /// <summary>
        /// Builds one stop at a position in thousandths of a percent, coloured by the placeholder
        /// lightened by tint and scaled in saturation. For example, (0, 50000, 300000) is a 50%
        /// tint at 300% saturation at the start of the fill.
        /// </summary>
        private static GradientStop NewGradientStopTint(int position, int tint, int saturationModulation)
        {
            var gradientStop = new GradientStop() { Position = position };
            var schemeColor = NewSchemeColorTint(tint, saturationModulation);
            gradientStop.Append(schemeColor);
            return gradientStop;
        }

        /// <summary>
        /// Like the tint version, but the second argument becomes a Shade despite its name, e.g.
        /// (0, 51000, 130000) gives a 51% shade at 130% saturation.
        /// </summary>
        private static GradientStop NewGradientStopShade(int position, int tint, int saturationModulation)
        {
            var gradientStop = new GradientStop() { Position = position };
            var schemeColor = NewSchemeColorShade(tint, saturationModulation);
            gradientStop.Append(schemeColor);
            return gradientStop;
        }

        /// <summary>
        /// The stop's colour carries tint, shade and saturation modulation, in the order they are
        /// appended.
        /// </summary>
        private static GradientStop NewGradientStopTintAndShade(int position, int tint, int shade, int saturationModulation)
        {
            var gradientStop = new GradientStop() { Position = position };
            var schemeColor = NewSchemeColorTintAndShade(tint, shade, saturationModulation);
            gradientStop.Append(schemeColor);
            return gradientStop;
        }

        /// <summary>
        /// Placeholder colour with tint and saturation-modulation children, appended in that order;
        /// both values are in thousandths of a percent.
        /// </summary>
        private static SchemeColor NewSchemeColorTint(int tint, int saturationModulation)
        {
            var schemeColorTint = new SchemeColor() { Val = SchemeColorValues.PhColor };
            schemeColorTint.Append(new Tint() { Val = tint });
            schemeColorTint.Append(new SaturationModulation() { Val = saturationModulation });
            return schemeColorTint;
        }

        /// <summary>
        /// The parameter named tint becomes the Shade value; NewGradientStopShade and the first
        /// line style both call this.
        /// </summary>
        private static SchemeColor NewSchemeColorShade(int tint, int saturationModulation)
        {
            var schemeColorTint = new SchemeColor() { Val = SchemeColorValues.PhColor };
            schemeColorTint.Append(new Shade() { Val = tint });
            schemeColorTint.Append(new SaturationModulation() { Val = saturationModulation });
            return schemeColorTint;
        }

        private static SchemeColor NewSchemeColorTintAndShade(int tint, int shade, int saturationModulation)
        {
            var schemeColorTint = new SchemeColor() { Val = SchemeColorValues.PhColor };
            schemeColorTint.Append(new Tint() { Val = tint });
            schemeColorTint.Append(new Shade() { Val = shade });
            schemeColorTint.Append(new SaturationModulation() { Val = saturationModulation });
            return schemeColorTint;
        }

        /// <summary>
        /// Outline of the given width in EMUs with flat caps, a single compound line and centre
        /// alignment. The solid fill is appended before the dash, as the schema orders them.
        /// </summary>
        private static Outline NewOutlineSolidFillSolidDash(int width, SchemeColor schemeColor)
        {
            var outline = new Outline()
            {
                Width = width,
                CapType = LineCapValues.Flat,
                CompoundLineType = CompoundLineValues.Single,
                Alignment = PenAlignmentValues.Center,
            };
            outline.Append(new SolidFill(schemeColor));
            outline.Append(new PresetDash() { Val = PresetLineDashValues.Solid });
            return outline;
        }

        /// <summary>
        /// Outer shadow with a fixed 40000 EMU blur, cast at 5400000 (90° in 60000ths of a degree),
        /// in black at the given alpha in thousandths of a percent, e.g. 38000 is 38% opacity. Only
        /// the distance and alpha vary between styles.
        /// </summary>
        private static EffectStyle NewEffectStyle(long shadowDistance, int alpha)
        {
            var effectStyle = new EffectStyle();
            var effectList = new EffectList();
            var outerShadow = new OuterShadow() { BlurRadius = 40000, Distance = shadowDistance, Direction = 5400000, RotateWithShape = false };
            var outlineColorHex = new RgbColorModelHex() { Val = "000000" };
            outlineColorHex.Append(new Alpha() { Val = alpha });
            outerShadow.Append(outlineColorHex);
            effectList.Append(outerShadow);
            effectStyle.Append(effectList);
            return effectStyle;
        }
        #endregion
        #region AddImagePart
        /// <summary>
        /// Logo state filled by LoadCompanyLogoData for derived classes to read; this class only
        /// ever sets LogoExists to true, never back to false.
        /// </summary>
        protected bool LogoExists { get; set; }
        protected int LogoWidthPx { get; set; }
        protected int LogoHeightPx { get; set; }
        protected long LogoWidthEmu { get; set; }
        protected long LogoHeightEmu { get; set; }
        protected ImagePartType LogoImagePartType { get; set; }
        /// <summary>
        /// In-memory logo that takes priority over the logo file when set. Its part type comes from
        /// LogoImageFormat, which falls back to Bmp when unset.
        /// </summary>
        protected Bitmap LogoImage { get; set; }
        protected ImageFormat LogoImageFormat { get; set; }


        /// <summary>
        /// Fills the logo fields either from LogoImage or from the file named by
        /// GetCompanyLogoFileName. When neither is available, it returns without touching any logo
        /// field.
        /// </summary>
        protected void LoadCompanyLogoData()
        {
            if (LogoImage != null)
            {
                LogoExists = true;
                LoadCompanyLogoData(LogoImage);
                return;
            }
            var logoFileName = GetCompanyLogoFileName();
            // A missing name or a missing file is not an error; it only leaves LogoExists as it
            // was.
            if (string.IsNullOrEmpty(logoFileName)) return;
            if (!File.Exists(logoFileName)) return;
            LogoExists = true;
            // The bitmap is opened only to read its pixel size and is disposed at the end of the
            // block, so the file is not held open afterwards.
            using (var image = new Bitmap(logoFileName))
            {
                LogoWidthPx = image.Width;
                LogoHeightPx = image.Height;
                // Height is fixed at 15 mm (540000 EMUs) and the width keeps the aspect ratio: a
                // 300 x 100 px logo gets 45 mm, which is 1620000 EMUs.
                LogoHeightEmu = ToEmu(15);
                LogoWidthEmu = ToEmu(15d * LogoWidthPx / LogoHeightPx);
            }
            // The part type comes from the file extension, not from the bitmap's own format.
            LogoImagePartType = ToImagePartType(logoFileName);
        }

        /// <summary>
        /// Applies the same 15 mm sizing to a bitmap already in memory. This method does not
        /// dispose the image, and it takes the part type from LogoImageFormat rather than from the
        /// bitmap.
        /// </summary>
        protected void LoadCompanyLogoData(Bitmap image)
        {
            LogoWidthPx = image.Width;
            LogoHeightPx = image.Height;
            LogoHeightEmu = ToEmu(15);
            LogoWidthEmu = ToEmu(15d * LogoWidthPx / LogoHeightPx);
            LogoImagePartType = ToImagePartType(LogoImageFormat);
        }
        #endregion

        #region Settings
        /// <summary>
        /// Hooks for company and project details, each returning an empty string unless a derived
        /// class overrides it. Within this class only GetCompanyName and GetCompanyLogoFileName are
        /// read.
        /// </summary>
        protected virtual string GetCompanyName() => string.Empty;
        protected virtual string GetCompanyLogoFileName() => string.Empty;
        protected virtual string GetABNOneLine() => string.Empty;
        protected virtual string GetAddressOneLine() => string.Empty;
        protected virtual string GetPhoneAndFaxOneLine() => string.Empty;
        protected virtual string GetEmailWebsiteOneLine() => string.Empty;
        protected virtual string GetProjectName() => string.Empty;
        protected virtual string GetArea() => string.Empty;
        protected virtual string GetClientName() => string.Empty;
        #endregion
    }
}
