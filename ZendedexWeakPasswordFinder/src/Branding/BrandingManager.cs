/*
 * Looks up branding settings by key in a JSON token supplied at construction and turns them into
 * strings, WPF colors and image URIs, falling back to defaults the caller gives. Every lookup goes
 * through GetString; GetColor parses its text and GetImage maps it to one of three URI forms.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Media;
namespace Zendedex.WeakPasswordFinder.Branding {
    public class BrandingManager {
        //
        // Fields
        //
        private const string ResourceParamPrefix = "res:";
        private string appRoot;
        private JToken brandInfo;
        //
        // Constructors
        //
        public BrandingManager(JToken brandInfo, string appRoot) {
            if (brandInfo == null) {
                throw new ArgumentNullException("brandInfo");
            }
            if (string.IsNullOrEmpty(appRoot)) {
                throw new ArgumentException("appRoot is invalid");
            }
            this.appRoot = appRoot;
            this.brandInfo = brandInfo;
        }
        //
        // Methods
        //
        public Color GetColor(string parameterName, Color defaultValue) {
            try {
                // Reads the key with no default and parses it with the WPF ColorConverter, and
                // only a FormatException returns defaultValue.
                return (Color)ColorConverter.ConvertFromString(GetString(parameterName));
            } catch (FormatException) {
                return defaultValue;
            }
        }
        public Uri GetImage(string parameterName, string defaultValue) {
            string text = GetString(parameterName, defaultValue);
            Uri result;
            if (!string.IsNullOrEmpty(text)) {
                // A res: value becomes a relative URI under /Resources/; for example,
                // "res:logo.png" gives /Resources/logo.png.
                if (text.StartsWith(ResourceParamPrefix)) {
                    text = text.Substring(ResourceParamPrefix.Length);
                    result = new Uri("/Resources/" + text, UriKind.Relative);
                } else {
                    if (System.IO.Path.IsPathRooted(text)) {
                        result = new Uri(text, UriKind.Absolute);
                    } else {
                        result = new Uri("pack://siteoforigin:,,,/" + text, UriKind.Absolute);
                    }
                }
            } else {
                // Null or empty text gives a null URI.
                result = null;
            }
            return result;
        }

        public Uri GetImage(string parameterName) {
            return GetImage(parameterName, null);
        }
        public string GetString(string parameterName, string defaultValue) {
            if (brandInfo == null) {
                throw new ArgumentNullException("brandInfo");
            }
            if (string.IsNullOrEmpty(parameterName)) {
                throw new ArgumentNullException("parameterName");
            }
            // When brandInfo is a JSON object, a missing key indexes to null and defaultValue is
            // used, and the token found or the default is then converted to text.
            return Convert.ToString(brandInfo[parameterName] ?? defaultValue);
        }
        public string GetString(string parameterName) {
            return GetString(parameterName, null);
        }
    }
}
