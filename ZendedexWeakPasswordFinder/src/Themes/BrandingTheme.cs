/*
 * Holds the brand values that the main window binds to as its DataContext: display texts, image
 * URIs, web links, and for each visual role both a WPF Color and a SolidColorBrush. All members
 * are plain auto-properties with no change notification, so values must be in place before the
 * window binds. Later changes don't reach controls already bound.
 */
using System;
using System.Windows.Media;

namespace Zendedex.WeakPasswordFinder.Themes
{
    /// <summary>
    /// The brand's texts, images, links, colours and brushes, filled by BrandUtil.SetCompanyTheme.
    /// </summary>
    public class BrandingTheme
    {
        /// <summary>
        /// Texts shown in the window's header, footer and welcome area.
        /// </summary>
        public string BrandName { get; set; }
        /// <summary>
        /// Image locations are kept as URIs because the branding settings can give a relative
        /// resource URI, a file URI or a pack site-of-origin URI. An unset image stays null.
        /// </summary>
        public Uri BrandLogo { get; set; }
        public Uri BrandIcon { get; set; }
        /// <summary>
        /// An unset Color is default(Color), which has all four channels zero and so is fully
        /// transparent.
        /// </summary>
        public Color BackgroundColor { get; set; }
        public Color ActiveMenuColor { get; set; }
        public string HeaderText { get; set; }
        public Color HeaderTextColor { get; set; }
        public Color HeaderBackColor { get; set; }
        public string FooterText { get; set; }
        public Color FooterTextColor { get; set; }
        public string WelcomeText { get; set; }
        public Color BorderColor { get; set; }
        public Color ButtonColor { get; set; }
        /// <summary>
        /// The button colours come in sets for the general, previous and next buttons: foreground,
        /// background, hover and pressed. Disabled and close apply only to the general set.
        /// </summary>
        public Color ButtonBackColor { get; set; }
        public Color ButtonHoverColor { get; set; }
        public Color ButtonPressedColor { get; set; }
        public Color ButtonDisabledColor { get; set; }
        public Color ButtonCloseColor { get; set; }
        public Color ButtonCloseHoverColor { get; set; }
        public Color ButtonPrevColor { get; set; }
        public Color ButtonPrevBackColor { get; set; }
        public Color ButtonPrevHoverColor { get; set; }
        public Color ButtonPrevPressedColor { get; set; }
        public Color ButtonNextColor { get; set; }
        public Color ButtonNextBackColor { get; set; }
        public Color ButtonNextHoverColor { get; set; }
        public Color ButtonNextPressedColor { get; set; }
        public Color TitleColor { get; set; }
        public Color LabelTextColor { get; set; }
        public Color TextColor { get; set; }
        public Color LinkColor { get; set; }
        public Color ActiveLinkColor { get; set; }
        public Color ErrorTextColor { get; set; }
        public Color WarningTextColor { get; set; }
        /// <summary>
        /// Three risk levels, each with a foreground and a background colour, for the report.
        /// </summary>
        public Color ReportAcceptableRiskColor { get; set; }
        public Color ReportModerateRiskColor { get; set; }
        public Color ReportHighRiskColor { get; set; }
        public Color ReportAcceptableRiskBackColor { get; set; }
        public Color ReportModerateRiskBackColor { get; set; }
        public Color ReportHighRiskBackColor { get; set; }
        /// <summary>
        /// Links are stored as strings, not URIs.
        /// </summary>
        public string InfoWebsiteLink { get; set; }
        public string UserGuideLink { get; set; }
        public string ReportProductLink { get; set; }
        /// <summary>
        /// Each brush pairs with the Color of the same role above. They are separate properties, so
        /// setting one leaves the other unchanged, and an unset brush is null.
        /// </summary>
        public SolidColorBrush BackgroundBrush { get; set; }
        public SolidColorBrush ActiveMenuBrush { get; set; }
        public SolidColorBrush HeaderTextBrush { get; set; }
        public SolidColorBrush HeaderBackBrush { get; set; }
        public SolidColorBrush FooterTextBrush { get; set; }
        public SolidColorBrush BorderBrush { get; set; }
        public SolidColorBrush ButtonBrush { get; set; }
        public SolidColorBrush ButtonBackBrush { get; set; }
        public SolidColorBrush ButtonHoverBrush { get; set; }
        public SolidColorBrush ButtonPressedBrush { get; set; }
        public SolidColorBrush ButtonDisabledBrush { get; set; }
        public SolidColorBrush ButtonCloseBrush { get; set; }
        public SolidColorBrush ButtonCloseHoverBrush { get; set; }
        public SolidColorBrush ButtonPrevBrush { get; set; }
        public SolidColorBrush ButtonPrevBackBrush { get; set; }
        public SolidColorBrush ButtonPrevHoverBrush { get; set; }
        public SolidColorBrush ButtonPrevPressedBrush { get; set; }
        public SolidColorBrush ButtonNextBrush { get; set; }
        public SolidColorBrush ButtonNextBackBrush { get; set; }
        public SolidColorBrush ButtonNextHoverBrush { get; set; }
        public SolidColorBrush ButtonNextPressedBrush { get; set; }
        public SolidColorBrush TitleBrush { get; set; }
        public SolidColorBrush LabelTextBrush { get; set; }
        public SolidColorBrush TextBrush { get; set; }
        public SolidColorBrush LinkBrush { get; set; }
        public SolidColorBrush ActiveLinkBrush { get; set; }
        public SolidColorBrush ErrorTextBrush { get; set; }
        public SolidColorBrush WarningTextBrush { get; set; }
        public SolidColorBrush ReportAcceptableRiskBrush { get; set; }
        public SolidColorBrush ReportModerateRiskBrush { get; set; }
        public SolidColorBrush ReportHighRiskBrush { get; set; }
        public SolidColorBrush ReportAcceptableRiskBackBrush { get; set; }
        public SolidColorBrush ReportModerateRiskBackBrush { get; set; }
        public SolidColorBrush ReportHighRiskBackBrush { get; set; }
    }
}
