using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Reason.rsUI.Managers
{
    #region ResourceManager

    /// <summary>
    /// A central spot for loading resources that need to be accessible in many places in the control: images, icons, fonts and HTML styles.
    /// </summary>
    internal class ResourceManager
    {
        #region Data

        /// <summary>
        /// These use -1 for "not yet checked", 1 for true, and 0 for false.
        /// </summary>
        private static int
            _Font_IsSegoeUI = -1,
            _Font_IsSegoeUISemibold = -1;
        private static string
            _Font_Default_FontFamilyName = "";
        /// <summary>
        /// Each font is created lazily on first use and kept for the whole run. Getters hand out
        /// clones of these fields.
        /// </summary>
        private static Font
            _Font_Default = null,
            _Font_Default_Bold = null,
            _Font_Default_Semibold = null,
            _Font_Default_Plus1 = null,
            _Font_Default_Plus1_Bold = null,
            _Font_Default_Plus1_Semibold = null,
            _Font_Default_Minus1 = null,
            _Font_Default_Minus1_Semibold = null,
            _Font_Default_Numbers = null,
            _Font_Default_Numbers_Small = null,
            _Font_Default_Header = null,
            _Font_Default_ChromeClose = null,
            _Font_Default_ChromeCloseLarge = null,
            _Font_Default_ChromeMinimize = null;

        /// <summary>
        /// A dictionary containing the images loaded.
        /// </summary>
        private static Dictionary<string, Image> _ImageCache = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Icons are cached separately from images, with names matched without regard to case.
        /// </summary>
        private static Dictionary<string, Icon> _IconCache = new Dictionary<string, Icon>(StringComparer.OrdinalIgnoreCase);
        #endregion
        #region API

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        private enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117,
        }

        #endregion
        #region Image

        /// <summary>
        /// Retrieves a static image from the property bundle and loads it, if it is not already loaded. This image will be the same image shared amongst all objects.
        /// </summary>
        internal static Image Image(string imageName)
        {
            Image image = null;

            try
            {
                #region No Image?

                // Only successful loads are cached. An unknown name, or one whose resource is
                // null, is looked up in the resources again on every call.
                if (!_ImageCache.ContainsKey(imageName))
                {
                    var rm = Properties.Resources.ResourceManager;
                    // The cast throws if the resource is not an Image. That exception is logged
                    // and the method returns null.
                    image = (Image)rm.GetObject(imageName);

                    if (image != null)
                    {
                        // The cached Image is shared by every caller, so callers must not dispose
                        // it.
                        _ImageCache.Add(imageName, image);
                    }
                }
                #endregion
                #region Get Image

                else
                {
                    image = _ImageCache[imageName];
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Any failure is logged and returns null, so callers must handle a null image.
                rsEngine.LogManager.logError("ResourceManager", "GetImage", "imageName = ", "unknown", ex);
            }

            return image;
        }

        /// <summary>
        /// Retrieves a static icon from the property bundle and loads it, if it is not already loaded. This icon will be the same icon shared amongst all objects.
        /// </summary>
        internal static Icon Icon(string iconName)
        {
            Icon image = null;

            try
            {
                #region No Image?

                if (!_IconCache.ContainsKey(iconName))
                {
                    var rm = Properties.Resources.ResourceManager;
                    image = (Icon)rm.GetObject(iconName);

                    // ContainsKey is checked again so a duplicate key can never make Add throw.
                    if (image != null && !_IconCache.ContainsKey(iconName))
                    {
                        _IconCache.Add(iconName, image);
                    }
                }
                #endregion
                #region Get Image

                else
                {
                    // Returns the shared cached Icon, which callers must not dispose.
                    image = _IconCache[iconName];
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Errors are logged and the method returns null.
                rsEngine.LogManager.logError("ResourceManager", "GetIcon", "imageName = ", "unknown", ex);
            }

            return image;
        }

        #endregion
        #region Fonts

        /// <summary>
        /// Returns whether or not the SEGOE UI font is installed on the computer for it's use. If the SEGOE UI font is not installed then the ResourceManager will fall back to using the system's default message box font.
        /// </summary>
        internal static bool Font_IsSegoeUI
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    // The field holds three states: -1 means not yet checked, 1 means Segoe UI is
                    // in use, and 0 means it is not. Once set to 0 or 1, the check is never
                    // repeated.
                    if (ResourceManager._Font_IsSegoeUI == -1)
                    {
                        // This reads the family name of Font_Default, so evaluating this property
                        // creates the default font as a side effect. If the name is still empty
                        // because the font failed to load, Contains returns false and 0 is cached
                        // for the rest of the run.
                        if ((SystemFontFaceName.ToLower().Contains("segoe ui")))
                        {
                            ResourceManager._Font_IsSegoeUI = 1;
                        }
                        else
                        {
                            ResourceManager._Font_IsSegoeUI = 0;
                        }
                    }

                    #endregion
                }
                catch { }

                if (ResourceManager._Font_IsSegoeUI == 1) { return true; } else { return false; }
            }

            #endregion
        }
        /// <summary>
        /// Returns whether or not the SEGOE UI SEMIBOLD font is installed on the computer for it's use. If the SEGOE UI SEMIBOLD font is not installed then the ResourceManager will fall back to using the system's default message box font.
        /// </summary>
        internal static bool Font_IsSegoeUISemibold
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    // Same three states as _Font_IsSegoeUI. This is only looked up when the
                    // default face is Segoe UI; otherwise it is fixed at 0.
                    if (ResourceManager._Font_IsSegoeUISemibold == -1)
                    {
                        if (Font_IsSegoeUI)
                        {
                            System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
                            try
                            {
                                for (int i = 0; i < fonts.Families.Length; i++)
                                {
                                    // GetName(9) asks for the family name in English (language id
                                    // 9), so the comparison does not depend on the system's
                                    // display language. The comparison ignores case.
                                    if (fonts.Families[i].GetName(9).ToLower() == "Segoe UI Semibold".ToLower())
                                    {
                                        #region Cache the Embedded Font

                                        // If no family matches, the field stays -1 and the
                                        // installed-font search runs again on the next call.
                                        ResourceManager._Font_IsSegoeUISemibold = 1;

                                        #endregion

                                        break;
                                    }
                                }
                            }
                            finally
                            {
                                if (fonts != null)
                                {
                                    fonts.Dispose();
                                }
                            }
                        }
                        else
                        {
                            ResourceManager._Font_IsSegoeUISemibold = 0;
                        }
                    }

                    #endregion
                }
                catch { }

                if (ResourceManager._Font_IsSegoeUISemibold == 1) { return true; } else { return false; }
            }

            #endregion
        }

        /// <summary>
        /// The face name for the default font in use on the system.
        /// </summary>
        internal static string SystemFontFaceName
        {
            #region Get

            get
            {
                try
                {
                    // An empty string means the name has not been loaded yet. It is retried on
                    // every call until Font_Default succeeds.
                    if (ResourceManager._Font_Default_FontFamilyName.Length == 0)
                    {
                        try
                        {
                            ResourceManager._Font_Default_FontFamilyName = (ResourceManager.Font_Default.FontFamily.Name);
                        }
                        catch { }
                    }
                }
                catch { }

                return ResourceManager._Font_Default_FontFamilyName;
            }

            #endregion
        }


        /// <summary>
        /// Returns the default font for the program's interface (Normal). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default == null)
                    {
                        // If the message box font is already Segoe UI, its family is used directly
                        // without scanning the installed fonts.
                        if (SystemFonts.MessageBoxFont.FontFamily.GetName(9).ToLower() == "Segoe UI".ToLower())
                        {
                            // Point sizes are divided by the scaling factor, so the finished text
                            // keeps the same size as at 96 DPI once the display scaling enlarges
                            // it. For example, at LogPixels 120 the 9 pt base becomes 9 / 1.25 =
                            // 7.2 pt.
                            ResourceManager._Font_Default = (new Font(SystemFonts.MessageBoxFont.FontFamily.Name, (9F / RegistryDPI()), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                        }
                        else
                        {
                            #region Search for a Segoe UI

                            bool foundSegoeUISymbol = false;

                            // This scans the installed families for Segoe UI when the system
                            // message font is something else. The collection is disposed in the
                            // finally block, even when a match breaks out of the loop early.
                            System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
                            try
                            {
                                for (int i = 0; i < fonts.Families.Length; i++)
                                {
                                    if (fonts.Families[i].GetName(9).ToLower() == "Segoe UI".ToLower())
                                    {
                                        #region Cache the Embedded Font

                                        ResourceManager._Font_Default = (new Font(fonts.Families[i].Name, (9F / RegistryDPI()), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                                        foundSegoeUISymbol = true;

                                        #endregion

                                        break;
                                    }
                                }
                            }
                            finally
                            {
                                if (fonts != null)
                                {
                                    fonts.Dispose();
                                }
                            }

                            #endregion


                            #region Fallback

                            // Without Segoe UI, the system message box family is used. Tahoma
                            // keeps the system's own size, and any other face is set to 10 pt,
                            // both divided by the scaling factor.
                            if (!foundSegoeUISymbol)
                            {
                                var faceName = SystemFonts.MessageBoxFont.FontFamily.GetName(9).ToLower();
                                float fontSize = 10.0F;

                                if (faceName == "Tahoma".ToLower())
                                {
                                    fontSize = SystemFonts.MessageBoxFont.Size;
                                }

                                ResourceManager._Font_Default = (new Font(SystemFonts.MessageBoxFont.FontFamily.Name, fontSize / RegistryDPI(), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                            }

                            #endregion
                        }

                    }
                    #endregion
                }
                catch { }

                // A clone is returned so callers own their copy and may dispose it without
                // breaking the cached instance. Every other font getter follows the same rule. If
                // creation failed, the field is still null and this line throws.
                return (Font)ResourceManager._Font_Default.Clone();
            }

            #endregion
        }

        /// <summary>
        /// Returns the a bold font for the program's interface (Bold). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default_Bold
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_Bold == null)
                    {
                        // Font_Default is read first, which also loads SystemFontFaceName, so the
                        // bold face and size always follow the default font.
                        ResourceManager._Font_Default_Bold = (new Font(SystemFontFaceName, Font_Default.Size, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))));
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_Bold.Clone();
            }

            #endregion
        }

        /// <summary>
        /// Returns the default semibold font for the program's interface (Semibold). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default_Semibold
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_Semibold == null)
                    {
                        // Segoe UI Semibold is installed as its own family, so it is requested by
                        // name with Regular style. Without it, this falls back to a copy of the
                        // regular default font, not a bold one.
                        if (Font_IsSegoeUISemibold)
                        {
                            ResourceManager._Font_Default_Semibold = (new Font("Segoe UI Semibold", Font_Default.Size, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                        }
                        else
                        {
                            ResourceManager._Font_Default_Semibold = (Font)Font_Default.Clone();
                        }
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_Semibold.Clone();
            }

            #endregion
        }

        /// <summary>
        /// Returns the a bold font for the program's interface (Plus 1 Point Bold). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default_Plus1_Bold
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_Plus1_Bold == null)
                    {
                        ResourceManager._Font_Default_Plus1_Bold = (new Font(SystemFontFaceName, Font_Default.Size + 1.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))));
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_Plus1_Bold.Clone();
            }

            #endregion
        }

        /// <summary>
        /// Returns the a semibold font for the program's interface (Plus 1 Point Semibold). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default_Plus1_Semibold
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_Plus1_Semibold == null)
                    {
                        if (Font_IsSegoeUISemibold)
                        {
                            ResourceManager._Font_Default_Plus1_Semibold = (new Font("Segoe UI Semibold", Font_Default.Size + 1.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                        }
                        else
                        {
                            // The fallback is the regular +1 font, so the size still matches the
                            // Segoe UI Semibold branch.
                            ResourceManager._Font_Default_Plus1_Semibold = (Font)Font_Default_Plus1.Clone();
                        }
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_Plus1_Semibold.Clone();
            }

            #endregion
        }

        /// <summary>
        /// Returns the default font for the program's interface (Plus 1 Point). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default_Plus1
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_Plus1 == null)
                    {
                        ResourceManager._Font_Default_Plus1 = (new Font(SystemFontFaceName, Font_Default.Size + 1.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_Plus1.Clone();
            }

            #endregion
        }
        

        /// <summary>
        /// Returns the default font for the program's interface (Minus 1 Point). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default_Minus1
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_Minus1 == null)
                    {
                        // One point below the default. At LogPixels 120 this gives 7.2 - 1 = 6.2
                        // pt.
                        ResourceManager._Font_Default_Minus1 = (new Font(SystemFontFaceName, Font_Default.Size - 1.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_Minus1.Clone();
            }

            #endregion
        }

        /// <summary>
        /// Returns the default semibold font for the program's interface (Minus 1 Semibold). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default_Minus1_Semibold
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_Minus1_Semibold == null)
                    {
                        if (Font_IsSegoeUISemibold)
                        {
                            ResourceManager._Font_Default_Minus1_Semibold = (new Font("Segoe UI Semibold", Font_Default.Size - 1.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                        }
                        else
                        {
                            // The fallback is the regular -1 font, keeping the same size as the
                            // Segoe UI Semibold branch.
                            ResourceManager._Font_Default_Minus1_Semibold = (Font)Font_Default_Minus1.Clone();
                        }
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_Minus1_Semibold.Clone();
            }

            #endregion
        }

        /// <summary>
        /// Returns the default font for the program's interface (Header). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default_Header
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_Header == null)
                    {
                        // Header, number and chrome sizes are scaled from fixed point values, not
                        // from Font_Default. For example, 16 pt at 1.25 becomes 12.8 pt.
                        ResourceManager._Font_Default_Header = (new Font(SystemFontFaceName, 16F / RegistryDPI(), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_Header.Clone();
            }

            #endregion
        }

        /// <summary>
        /// Returns the default numeric font for the program's interface (Large Numbers). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default_Numbers
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_Numbers == null)
                    {
                        ResourceManager._Font_Default_Numbers = (new Font(SystemFontFaceName, 24F / RegistryDPI(), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_Numbers.Clone();
            }

            #endregion
        }

        /// <summary>
        /// Returns the default numeric font for the program's interface (Small Numbers). This is the font used unless another font is specified, or if another font is unavailable.
        /// </summary>
        internal static Font Font_Default_Numbers_Small
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_Numbers_Small == null)
                    {
                        ResourceManager._Font_Default_Numbers_Small = (new Font(SystemFontFaceName, 18F / RegistryDPI(), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_Numbers_Small.Clone();
            }

            #endregion
        }


        /// <summary>
        /// Returns the default font to use for chrome based menus (Close and Maximize).
        /// </summary>
        internal static Font Font_Default_ChromeClose
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_ChromeClose == null)
                    {
                        // Marlett is the Windows symbol font used for caption-button glyphs. The
                        // close and minimize fonts differ only in size or weight.
                        ResourceManager._Font_Default_ChromeClose = (new Font("Marlett", 10F / RegistryDPI(), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_ChromeClose.Clone();
            }

            #endregion
        }


        /// <summary>
        /// Returns the default font to use for chrome based menus (Close and Maximize).
        /// </summary>
        internal static Font Font_Default_ChromeCloseLarge
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_ChromeCloseLarge == null)
                    {
                        ResourceManager._Font_Default_ChromeCloseLarge = (new Font("Marlett", 18F / RegistryDPI(), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_ChromeCloseLarge.Clone();
            }

            #endregion
        }

        /// <summary>
        /// Returns the default font to use for chrome based menus (Minimize).
        /// </summary>
        internal static Font Font_Default_ChromeMinimize
        {
            #region Get

            get
            {
                try
                {
                    #region Initialize

                    if (ResourceManager._Font_Default_ChromeMinimize == null)
                    {
                        ResourceManager._Font_Default_ChromeMinimize = (new Font("Marlett", 10F / RegistryDPI(), FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))));
                    }
                    #endregion
                }
                catch { }

                return (Font)ResourceManager._Font_Default_ChromeMinimize.Clone();
            }

            #endregion
        }

        #endregion
        #region CSS

        /// <summary>
        /// Scales a pixel value by the DPI setting and returns it as a string.
        /// </summary>
        internal static string JavascriptNumbersPixels(int Value)
        {
            string pix = "";

            try
            {
                #region Scale it.

                var scaling = RegistryDPI();
                // At 100% scaling, or with an unreadable setting, the value is returned unchanged.
                if (scaling <= 1.0F) { return Value.ToString(); }

                // Value is divided by a float, so the division is not integer division before
                // rounding. For example, 12 at scaling 1.5 gives "8", and 13 at 1.25 gives 10.4,
                // which rounds to "10".
                pix = System.Math.Round((double)(Value / scaling), 0).ToString();

                #endregion
            }
            catch { }

            // An empty result means the scaling step threw, so the unscaled value is used instead.
            if (pix.Length == 0)
            {
                return Value.ToString();
            }
            else
            {
                return pix;
            }
        }

        /// <summary>
        /// Returns the CSS font family and size for the normal interface font.
        /// </summary>
        internal static string Web_CSS_FontFamily
        {
            get
            {
                // Font_IsSegoeUI must be evaluated before _Font_Default_FontFamilyName is read
                // below, because that call is what fills the field. Reading the field first could
                // yield an empty family name.
                if (Font_IsSegoeUI)
                {
                    return "" + JavascriptNumbersPixels(12) + "";
                }

                return string.Concat(new string[]
                {
                    @"font-family:""",
                    _Font_Default_FontFamilyName.Replace("'", ""),
                    @""";",
                    JavascriptNumbersPixels(11),
                    ""
                });
            }
        }

        /// <summary>
        /// Returns the CSS font family and size for the larger interface font.
        /// </summary>
        internal static string Web_CSS_FontFamilyLarge
        {
            get
            {
                // The Segoe UI branch uses a size one pixel larger than the fallback branch (13 vs
                // 12 here). The other CSS getters keep the same offset.
                if (Font_IsSegoeUI)
                {
                    return "" + JavascriptNumbersPixels(13) + "";
                }

                return string.Concat(new string[]
                {
                    @"font-family:""",
                    _Font_Default_FontFamilyName.Replace("'", ""),
                    @""";",
                    JavascriptNumbersPixels(12),
                    ""
                });
            }
        }

        /// <summary>
        /// Returns the CSS font family and size for the semibold interface font.
        /// </summary>
        internal static string Web_CSS_FontFamilySemibold
        {
            get
            {
                if (Font_IsSegoeUI)
                {
                    return "" + JavascriptNumbersPixels(13) + "";
                }

                return string.Concat(new string[]
                {
                    @"font-family:""",
                    _Font_Default_FontFamilyName.Replace("'", ""),
                    @""";",
                    JavascriptNumbersPixels(12),
                    ""
                });
            }
        }

        /// <summary>
        /// Returns the CSS font family and size for the header font.
        /// </summary>
        internal static string Web_CSS_FontFamilyHeader
        {
            get
            {
                if (Font_IsSegoeUI)
                {
                    return "" + JavascriptNumbersPixels(15) + "";
                }

                return string.Concat(new string[]
                {
                    @"font-family:""",
                    _Font_Default_FontFamilyName.Replace("'", ""),
                    @""";",
                    JavascriptNumbersPixels(14),
                    ""
                });
            }
        }

        /// <summary>
        /// Returns the CSS font family for the header font, with the given size when Segoe UI is in use.
        /// </summary>
        internal static string Web_CSS_FontFamilyHeaderSize(int fontSize)
        {
            // Only the Segoe UI branch uses fontSize. The fallback branch always uses 14 pixels,
            // whatever size is passed in.
            if (Font_IsSegoeUI)
            {
                return "" + JavascriptNumbersPixels(fontSize) + "";
            }

            return string.Concat(new string[]
            {
                @"font-family:""",
                _Font_Default_FontFamilyName.Replace("'", ""),
                @""";",
                JavascriptNumbersPixels(14),
                ""
            });
        }

        /// <summary>
        /// Returns the CSS font family and size for the small interface font.
        /// </summary>
        internal static string Web_CSS_FontFamilySmall
        {
            get
            {
                if (Font_IsSegoeUI)
                {
                    return "" + JavascriptNumbersPixels(12) + "";
                }

                return string.Concat(new string[]
                {
                    @"font-family:""",
                    _Font_Default_FontFamilyName.Replace("'", ""),
                    @""";",
                    JavascriptNumbersPixels(11),
                    ""
                });
            }
        }
        #endregion
        #region HTML

        /// <summary>
        /// Wraps the HTML string in a page with the default styles.
        /// </summary>
        internal static string HTML_WrapWithStyles(string htmlString)
        {
            return HTML_WrapWithStyles(htmlString, "", "", false);
        }

        /// <summary>
        /// Wraps the HTML string in a page with the given styles, or the default styles when none are given.
        /// </summary>
        internal static string HTML_WrapWithStyles(string htmlString, string cssStyles)
        {
            return HTML_WrapWithStyles(htmlString, cssStyles, "", false);
        }

        /// <summary>
        /// Wraps the HTML string in a page with the given styles, or the default styles on the given background color when none are given.
        /// </summary>
        internal static string HTML_WrapWithStyles(string htmlString, string cssStyles, string backgroundColor)
        {
            return HTML_WrapWithStyles(htmlString, cssStyles, backgroundColor, false);
        }

        /// <summary>
        /// Wraps the HTML string in a page with the given styles, or the default styles on the given background color when none are given.
        /// </summary>
        internal static string HTML_WrapWithStyles(string htmlString, string cssStyles, string backgroundColor, bool largeFont)
        {
            // A non-empty cssStyles replaces the whole default style block, so backgroundColor and
            // largeFont only apply when cssStyles is empty. None of the string arguments may be
            // null, because their Length is read.
            return string.Concat(new string[]
			{
				"",
				(cssStyles.Length > 0 ? cssStyles : string.Concat(new string[]
				{
					"body { background: ",
					(backgroundColor.Length > 0 ? backgroundColor : Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteDefault),
					"",
					(largeFont ? Web_CSS_FontFamilyLarge : Web_CSS_FontFamilySmall),
					"",
					Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteDefault,
					"",
					(backgroundColor.Length > 0 ? backgroundColor : Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteDefault),
					"",
					Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight,
					"",
					Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteMedium,
					"",
					Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteStrong,
					"",
					Web_CSS_FontFamilySemibold,
					"",
					Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteDefault,
					"",
					Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight,
					"",
					Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight,
					""
				})),
				"",
				htmlString,
				""
			});
        }


        /// <summary>
        /// Reads the user's Windows scaling from the LogPixels registry value and returns it as a
        /// factor of the 96-pixel baseline. For example, 120 gives 1.25 and 144 gives 1.5. A value
        /// that is missing, cannot be read as a string, does not parse, or is below 96 gives 1, so
        /// the result is never below 1.
        /// </summary>
        internal static float RegistryDPI()
        {
            float result = 0;

            try
            {
                float dp = 0;
                // When TryParse fails it leaves dp at 0, which falls through to the default of 1.
                float.TryParse((string)Reason.rsEngine.Utilities.RegistryUtils.GetRegistryValue(Microsoft.Win32.Registry.CurrentUser, "Control Panel\\Desktop", "LogPixels"), out dp);

                if (dp >= 96)
                {
                    // 96 is the 100% setting, so 96 gives exactly 1.0F.
                    result = dp / 96.0F;

                    return result;
                }
            }
            catch { }

            return 1;
        }

        /// <summary>The serif face the HTML of the message boxes names.</summary>
        internal static string GetTimesNewRomanFontName() => "Times New Roman";

        #endregion
        #region The instance the screens reach as Program.oResourceManager

        /// <summary>An image of the resources by name (null when there is none).</summary>
        internal object GetObject(string name) => Image(name);
        internal Image getImage(string name) => Image(name);
        /// <summary>The texts of the screens' own string table, which is not there: each comes back as its key.</summary>
        internal string GetString(string key) => key;
        internal string getString(string key) => key;
        internal string GetTaggedString(string key) => key;
        /// <summary>HTML of the screens, given back as it is (there is no translation table).</summary>
        internal string translate(string html) => html;
        internal string getHTMLText(string html) => HTML_WrapWithStyles(html);
        internal string ForeColorText => Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteDefault;
        internal Font GetFont() => Font_Default;
        internal Font getFontDefault() => Font_Default;
        internal Font getFontRegular() => Font_Default;
        internal Font getFontStatus() => Font_Default_Semibold;
        internal Font getFontHeader() => Font_Default_Header;
        internal Font getFontTitle() => Font_Default_Plus1_Semibold;

        #endregion
        #region Hidden strings

        // Stand-ins for the hidden string table's accessors that take no id (frmRegisterUser's texts): each returns
        // "#" and its own name, decoded from nothing.
        internal static string WPOqm0lRPw() => "#WPOqm0lRPw";
        internal static string KpqqTHDWU2() => "#KpqqTHDWU2";
        internal static string Kpqq2dgThU() => "#Kpqq2dgThU";
        internal static string DXYqM86CUc() => "#DXYqM86CUc";
        internal static string bEcq1LcYQx() => "#bEcq1LcYQx";

        #endregion
    }
    #endregion
}
