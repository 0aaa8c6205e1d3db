/*
 * Fills a BrandingTheme from the key/value branding settings held by a BrandingManager, pairing
 * each visual property with a settings key and a built-in fallback. Strings and image locations
 * are read first, then colors, and last a SolidColorBrush is built from each resolved color so
 * that WPF elements can bind to brushes directly. The theme is changed in place, and callers read
 * the result from the object they passed in.
 */
using System;
using System.Reflection;
using System.Windows.Media;
using Zendedex.WeakPasswordFinder.Themes;
namespace Zendedex.WeakPasswordFinder.Branding {
    public static class BrandUtil {
        /// <summary>
        /// Every assignment asks the manager for one key and supplies a default, so a settings
        /// source that holds only a few keys still yields a fully populated theme.
        /// </summary>
        public static void SetCompanyTheme(BrandingManager brandingManager, BrandingTheme theme) {
            // Both arguments are checked before any property is written, so a null argument leaves
            // the theme unchanged.
            if (brandingManager == null) {
                throw new ArgumentNullException("brandingManager");
            }
            if (theme == null) {
                throw new ArgumentNullException("theme");
            }
            // Strings pass through GetString, where a key that is present with an empty string
            // value gives an empty name rather than this default.
            theme.BrandName = brandingManager.GetString("brand_name", "Dratanor");
            // Image defaults use the res: prefix, which GetImage turns into an application
            // resource path; for example, "res:AppLogoIcon.ico" becomes the relative URI
            // /Resources/AppLogoIcon.ico.
            theme.BrandLogo = brandingManager.GetImage("brand_logo", "res:NonEmbeddedHeader.png");
            theme.BrandIcon = brandingManager.GetImage("brand_icon", "res:AppLogoIcon.ico");
            // Colors go through GetColor, which parses the stored text with the WPF
            // ColorConverter, so values such as "#FF0000" or a named color like "Red" are
            // accepted. Text that the converter rejects with a FormatException falls back to the
            // default given here.
            theme.BackgroundColor = brandingManager.GetColor("brand_back_color", ZendedexColors.White);
            theme.ActiveMenuColor = brandingManager.GetColor("menu_active_color", ZendedexColors.Blue);
            // The header falls back to the name of the process's entry assembly rather than a
            // fixed string.
            theme.HeaderText = brandingManager.GetString("header_text", Assembly.GetEntryAssembly().GetName().Name);
            theme.HeaderTextColor = brandingManager.GetColor("header_text_color", ZendedexColors.White);
            theme.HeaderBackColor = brandingManager.GetColor("header_back_color", ZendedexColors.Black);
            theme.FooterText = brandingManager.GetString("footer_text", "For more info visit Dratanor.com");
            theme.FooterTextColor = brandingManager.GetColor("footer_text_color", ZendedexColors.White);
            // WelcomeText defaults to the HeaderText already resolved above, so this line must
            // stay after the HeaderText assignment, or it would read whatever HeaderText held
            // before the call.
            theme.WelcomeText = brandingManager.GetString("welcome_title", theme.HeaderText);
            theme.BorderColor = brandingManager.GetColor("border_color", ZendedexColors.Grey);
            theme.ButtonColor = brandingManager.GetColor("button_color", ZendedexColors.White);
            theme.ButtonBackColor = brandingManager.GetColor("button_back_color", ZendedexColors.DarkGreen);
            theme.ButtonHoverColor = brandingManager.GetColor("button_hover_color", ZendedexColors.DarkGreen);
            theme.ButtonPressedColor = brandingManager.GetColor("button_pressed_color", ZendedexColors.LightGreen);
            theme.ButtonDisabledColor = brandingManager.GetColor("button_disabled_color", ZendedexColors.LightGreen);
            theme.ButtonCloseColor = brandingManager.GetColor("button_close_color", ZendedexColors.White);
            theme.ButtonCloseHoverColor = brandingManager.GetColor("button_close_hover_color", ZendedexColors.Grey);
            theme.ButtonPrevColor = brandingManager.GetColor("button_prev_color", ZendedexColors.Black);
            theme.ButtonPrevBackColor = brandingManager.GetColor("button_prev_back_color", ZendedexColors.White);
            theme.ButtonPrevHoverColor = brandingManager.GetColor("button_prev_hover_color", ZendedexColors.Grey);
            theme.ButtonPrevPressedColor = brandingManager.GetColor("button_prev_pressed_color", ZendedexColors.Grey);
            theme.ButtonNextColor = brandingManager.GetColor("button_next_color", ZendedexColors.White);
            theme.ButtonNextBackColor = brandingManager.GetColor("button_next_back_color", ZendedexColors.DarkGreen);
            theme.ButtonNextHoverColor = brandingManager.GetColor("button_next_hover_color", ZendedexColors.LightGreen);
            theme.ButtonNextPressedColor = brandingManager.GetColor("button_next_pressed_color", ZendedexColors.LightGreen);
            theme.TitleColor = brandingManager.GetColor("title_color", ZendedexColors.Black);
            theme.LabelTextColor = brandingManager.GetColor("text_color", ZendedexColors.Black);
            theme.TextColor = brandingManager.GetColor("component_text_color", ZendedexColors.Black);
            theme.LinkColor = brandingManager.GetColor("link_color", ZendedexColors.Blue);
            theme.ActiveLinkColor = brandingManager.GetColor("active_link_color", ZendedexColors.Blue);
            theme.ErrorTextColor = brandingManager.GetColor("error_text_color", ZendedexColors.Black);
            theme.WarningTextColor = brandingManager.GetColor("warning_text_color", ZendedexColors.Black);
            // The report risk colors fall back to the standard WPF Colors rather than the app
            // palette used above.
            theme.ReportAcceptableRiskColor = brandingManager.GetColor("report_acceptable_risk_color", Colors.Green);
            theme.ReportModerateRiskColor = brandingManager.GetColor("report_moderate_risk_color", Colors.LightBlue);
            theme.ReportHighRiskColor = brandingManager.GetColor("report_high_risk_color", Colors.DarkRed);
            // The three back colors are read from the report_*_norisk_color keys, so a settings
            // file must use these names to change the report backgrounds.
            theme.ReportAcceptableRiskBackColor = brandingManager.GetColor("report_acceptable_norisk_color", Colors.PaleGreen);
            theme.ReportModerateRiskBackColor = brandingManager.GetColor("report_moderate_norisk_color", Colors.AliceBlue);
            theme.ReportHighRiskBackColor = brandingManager.GetColor("report_high_norisk_color", Colors.LightPink);

            // The link defaults are about:blank, so with no branding these links open an empty
            // page.
            theme.InfoWebsiteLink = brandingManager.GetString("info_website_link", "about:blank");
            theme.UserGuideLink = brandingManager.GetString("user_guide_link", "about:blank");
            theme.ReportProductLink = brandingManager.GetString("report_product_link", "about:blank");

            // Brushes are built only after every color has been resolved, and each brush gets a
            // copy of its Color struct, so a later change to a color property alone does not reach
            // the brush created here.
            theme.BackgroundBrush = new SolidColorBrush(theme.BackgroundColor);
            theme.ActiveMenuBrush = new SolidColorBrush(theme.ActiveMenuColor);
            theme.HeaderTextBrush = new SolidColorBrush(theme.HeaderTextColor);
            theme.HeaderBackBrush = new SolidColorBrush(theme.HeaderBackColor);
            theme.FooterTextBrush = new SolidColorBrush(theme.FooterTextColor);
            theme.BorderBrush = new SolidColorBrush(theme.BorderColor);
            theme.ButtonBrush = new SolidColorBrush(theme.ButtonColor);
            theme.ButtonBackBrush = new SolidColorBrush(theme.ButtonBackColor);
            theme.ButtonHoverBrush = new SolidColorBrush(theme.ButtonHoverColor);
            theme.ButtonPressedBrush = new SolidColorBrush(theme.ButtonPressedColor);
            theme.ButtonDisabledBrush = new SolidColorBrush(theme.ButtonDisabledColor);
            theme.ButtonCloseBrush = new SolidColorBrush(theme.ButtonCloseColor);
            theme.ButtonCloseHoverBrush = new SolidColorBrush(theme.ButtonCloseHoverColor);
            theme.ButtonPrevBrush = new SolidColorBrush(theme.ButtonPrevColor);
            theme.ButtonPrevBackBrush = new SolidColorBrush(theme.ButtonPrevBackColor);
            theme.ButtonPrevHoverBrush = new SolidColorBrush(theme.ButtonPrevHoverColor);
            theme.ButtonPrevPressedBrush = new SolidColorBrush(theme.ButtonPrevPressedColor);
            theme.ButtonNextBrush = new SolidColorBrush(theme.ButtonNextColor);
            theme.ButtonNextBackBrush = new SolidColorBrush(theme.ButtonNextBackColor);
            theme.ButtonNextHoverBrush = new SolidColorBrush(theme.ButtonNextHoverColor);
            theme.ButtonNextPressedBrush = new SolidColorBrush(theme.ButtonNextPressedColor);
            theme.TitleBrush = new SolidColorBrush(theme.TitleColor);
            theme.LabelTextBrush = new SolidColorBrush(theme.LabelTextColor);
            theme.TextBrush = new SolidColorBrush(theme.TextColor);
            theme.LinkBrush = new SolidColorBrush(theme.LinkColor);
            theme.ActiveLinkBrush = new SolidColorBrush(theme.ActiveLinkColor);
            theme.ErrorTextBrush = new SolidColorBrush(theme.ErrorTextColor);
            theme.WarningTextBrush = new SolidColorBrush(theme.WarningTextColor);
            // The report brushes follow the same pattern and pair one-to-one with the six report
            // colors read above.
            theme.ReportAcceptableRiskBrush = new SolidColorBrush(theme.ReportAcceptableRiskColor);
            theme.ReportModerateRiskBrush = new SolidColorBrush(theme.ReportModerateRiskColor);
            theme.ReportHighRiskBrush = new SolidColorBrush(theme.ReportHighRiskColor);
            theme.ReportAcceptableRiskBackBrush = new SolidColorBrush(theme.ReportAcceptableRiskBackColor);
            theme.ReportModerateRiskBackBrush = new SolidColorBrush(theme.ReportModerateRiskBackColor);
            theme.ReportHighRiskBackBrush = new SolidColorBrush(theme.ReportHighRiskBackColor);
        }
    }
}
