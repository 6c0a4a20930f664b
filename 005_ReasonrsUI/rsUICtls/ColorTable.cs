using System.Drawing;
using System.Windows.Forms;

namespace Reason.rsUICtls
{
    /// <summary>The suite's colours: Color* for painting controls, HTML* the same colours as "#rrggbb" for markup.</summary>
    public static class ColorTable
    {
        // Accent and risk levels
        public static readonly Color ColorAccentDefault = Color.FromArgb(0, 114, 198);
        public static readonly Color ColorAccentDefaultLight = Color.FromArgb(102, 170, 221);
        public static readonly Color ColorAccentDefaultLightLight = Color.FromArgb(204, 227, 244);
        public static readonly Color ColorRisk = Color.FromArgb(215, 40, 40);
        public static readonly Color ColorRiskLight = Color.FromArgb(250, 222, 222);
        public static readonly Color ColorRiskLightLight = Color.FromArgb(253, 240, 240);
        public static readonly Color ColorRiskBar = ColorRisk;
        public static readonly Color ColorRiskBarBack = Color.FromArgb(229, 229, 229);
        public static readonly Color ColorMedium = Color.FromArgb(236, 128, 0);
        public static readonly Color ColorMediumLight = Color.FromArgb(252, 230, 204);
        public static readonly Color ColorMediumLightLight = Color.FromArgb(254, 244, 232);
        public static readonly Color ColorLow = Color.FromArgb(222, 184, 0);
        public static readonly Color ColorGood = Color.FromArgb(46, 160, 67);
        public static readonly Color ColorGoodLight = Color.FromArgb(220, 240, 224);

        // Text ("face") colours
        public static readonly Color ColorFaceOnWhiteDefault = Color.FromArgb(40, 48, 46);
        public static readonly Color ColorFaceOnWhiteMedium = Color.FromArgb(90, 98, 96);
        public static readonly Color ColorFaceOnWhiteLight = Color.FromArgb(128, 134, 133);
        public static readonly Color ColorFaceOnWhiteDisabled = Color.FromArgb(176, 180, 179);
        public static readonly Color ColorFaceOffWhite = Color.White;
        public static readonly Color ColorFaceSideNavHeaderDefault = ColorFaceOnWhiteLight;
        public static readonly Color ColorFaceSideNavItemDefault = ColorFaceOnWhiteMedium;
        public static readonly Color ColorFaceSideNavItemActiveDefault = ColorAccentDefault;
        public static readonly Color ColorFaceStatusCircleDefault = Color.White;

        // Surfaces, borders and separators
        public static readonly Color ColorBackground = Color.White;
        public static readonly Color ColorControlBack = Color.White;
        public static readonly Color ColorControlBackDefault = Color.FromArgb(250, 250, 250);
        public static readonly Color ColorControlBorderDefault = Color.FromArgb(204, 204, 204);
        public static readonly Color ColorButtonOKBackDefault = ColorAccentDefault;
        public static readonly Color ColorHeaderBackDefault = Color.FromArgb(245, 246, 247);
        public static readonly Color ColorFooterBackDefault = Color.FromArgb(239, 239, 239);
        public static readonly Color ColorSideNavBackDefault = Color.FromArgb(245, 246, 247);
        public static readonly Color ColorPageBorderHighlight = Color.FromArgb(250, 251, 252);
        public static readonly Color ColorGradientBodyBackStartDefault = Color.FromArgb(0, 114, 198);
        public static readonly Color ColorGradientBodyBackEndDefault = Color.FromArgb(0, 84, 150);
        public static readonly Color ColorSeparatorDefault = Color.FromArgb(229, 229, 229);
        public static readonly Color ColorSeparatorLightDefault = Color.FromArgb(242, 242, 242);
        public static readonly Color ColorListBorder = Color.FromArgb(220, 220, 220);
        public static readonly Color ColorListGroupBackDefault = Color.FromArgb(242, 244, 243);
        public static readonly Color ColorListGroupSeparatorDefault = ColorSeparatorDefault;
        public static readonly Color ColorListOddDefault = Color.FromArgb(250, 250, 250);
        public static readonly Color ColorListSelectionDefault = Color.FromArgb(229, 241, 251);
        public static readonly Color ColorProgressBarDefault = ColorAccentDefault;
        public static readonly Color ColorStatusCircleOuterDefault = Color.FromArgb(229, 229, 229);
        public static readonly Color ColorStatusCircleInnerDefault = Color.White;
        public static readonly Color ColorStatusCircleArcDefault = ColorAccentDefault;

        // Window frame header
        public static readonly Color ColorWindowFrameHeaderBackMessageBoxDefault = ColorHeaderBackDefault;
        public static readonly Color ColorWindowFrameHeaderForeColorMessageBox = ColorFaceOnWhiteDefault;
        public static readonly Color ColorWindowFrameHeaderControlForeColorDefault = ColorFaceOnWhiteLight;
        public static readonly Color ColorWindowFrameHeaderControlForeColorHotDefault = ColorFaceOnWhiteDefault;
        public static readonly Color ColorWindowFrameHeaderControlForeColorPressedDefault = ColorAccentDefault;
        public static readonly Color ColorWindowFrameHeaderControlForeColorMessageBox = ColorFaceOnWhiteLight;
        public static readonly Color ColorWindowFrameHeaderControlForeColorHotMessageBox = ColorFaceOnWhiteDefault;
        public static readonly Color ColorWindowFrameHeaderControlForeColorPressedMessageBox = ColorAccentDefault;

        // The same colours for HTML markup
        public static readonly string HTMLFaceOnWhiteDefault = Html(ColorFaceOnWhiteDefault);
        public static readonly string HTMLFaceOnWhiteStrong = Html(Color.Black);
        public static readonly string HTMLFaceOnWhiteMedium = Html(ColorFaceOnWhiteMedium);
        public static readonly string HTMLFaceOnWhiteLight = Html(ColorFaceOnWhiteLight);
        public static readonly string HTMLFaceOnGradientBodyDefault = Html(Color.White);
        public static readonly string HTMLNormal = HTMLFaceOnWhiteDefault;
        public static readonly string HTMLOK = Html(ColorGood);
        public static readonly string HTMLRisk = Html(ColorRisk);
        public static readonly string HTMLFaceOnWhiteDangerous = HTMLRisk;
        public static readonly string HTMLFaceOnWhiteSuspicious = Html(ColorMedium);
        public static readonly string HTMLFaceOnWhiteUnusual = Html(ColorLow);
        public static readonly string HTMLFaceOnWhiteUnknown = HTMLFaceOnWhiteLight;
        public static readonly string HTMLFontRedDefault = HTMLRisk;
        public static readonly string HTMLFontOrangeDefault = HTMLFaceOnWhiteSuspicious;
        public static readonly string HTMLFontWannaBeDefault = HTMLFaceOnWhiteUnusual;
        public static readonly string HTMLFontGreenDefault = HTMLOK;
        public static readonly string HTMLFontBlueDefault = Html(ColorAccentDefault);
        public static readonly string HTMLCyan1Core = Html(Color.FromArgb(0, 170, 200));

        static string Html(Color c) => ColorTranslator.ToHtml(Color.FromArgb(c.R, c.G, c.B)).ToLowerInvariant();

        /// <summary>Paints a control and its children in the default colours.</summary>
        public static void ApplyTheme(Control control)
        {
            control.BackColor = ColorBackground;
            control.ForeColor = ColorFaceOnWhiteDefault;
            foreach (Control c in control.Controls) if (c is BaseControls.Button b) b.ApplyTheme();
        }

        public static void ApplyPrimaryButton(BaseControls.Button button) => button.setButtonOK();
        public static void ApplySecondaryButton(BaseControls.Button button) => button.setButtonCancel();
    }
}
