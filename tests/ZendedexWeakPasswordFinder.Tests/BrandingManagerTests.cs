/*
 * Checks how BrandingManager reads a JSON settings object. String lookups separate absent, null
 * and present keys, and image values map to different URI kinds by their form.
 */
using System;
using System.IO;
using System.IO.Packaging;
using Newtonsoft.Json.Linq;
using Xunit;
using Zendedex.WeakPasswordFinder.Branding;

namespace Zendedex.WeakPasswordFinder.Tests
{
    public class BrandingManagerTests
    {
        /// <summary>
        /// Json.NET's JObject.Parse accepts single-quoted strings.
        /// </summary>
        private static readonly BrandingManager Manager = new BrandingManager(JObject.Parse(
            "{ 'header_text': null, 'footer_text': 'Visit us', 'logo': 'res:Header.png', 'icon': 'images/icon.ico', 'rooted': '/opt/brand/logo.png' }"), "/opt/app");

        static BrandingManagerTests()
        {
            // WindowsBase registers the pack: scheme, as it does in the WPF program.
            GC.KeepAlive(PackUriHelper.UriSchemePack);
        }

        [Fact]
        public void GetStringFallsBackOnlyWhenTheKeyIsAbsent()
        {
            Assert.Equal("Visit us", Manager.GetString("footer_text", "default"));
            // A key that is present but null gives an empty string, not the fallback.
            Assert.Equal("", Manager.GetString("header_text", "default"));
            Assert.Equal("default", Manager.GetString("welcome_title", "default"));
        }

        [Fact]
        public void GetImageMapsResourceRootedAndRelativeValues()
        {
            // A res: prefix becomes a relative /Resources/ URI, a rooted path becomes a file URI,
            // a relative path becomes a pack site-of-origin URI, and an absent key becomes null.
            Assert.Equal(new Uri("/Resources/Header.png", UriKind.Relative), Manager.GetImage("logo"));
            Assert.Equal(new Uri(Path.GetFullPath("/opt/brand/logo.png")), Manager.GetImage("rooted"));
            Assert.Equal("pack://siteoforigin:,,,/images/icon.ico", Manager.GetImage("icon").OriginalString);
            Assert.Null(Manager.GetImage("brand_logo"));
        }
    }
}
