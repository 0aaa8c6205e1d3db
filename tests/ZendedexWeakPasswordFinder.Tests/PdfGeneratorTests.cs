/*
 * Drives PdfGenerator.HtmlToPdf against wkhtmltopdf at a fixed path. The cases are a plain
 * conversion, a converter that floods standard error, and the failure paths. xUnit builds a new
 * instance for each test, so each gets its own temporary directory named with a fresh GUID.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;
using Zendedex.WeakPasswordFinder.Business;

namespace Zendedex.WeakPasswordFinder.Tests
{
    public class PdfGeneratorTests
    {
        private const string Converter = "/usr/bin/wkhtmltopdf";
        private readonly string directory = Path.Combine(Path.GetTempPath(), "pdf tests " + Guid.NewGuid());

        public PdfGeneratorTests()
        {
            Directory.CreateDirectory(directory);
        }

        [Fact]
        public void HtmlToPdfWritesThePdfAtTheReturnedPath()
        {
            var html = Path.Combine(directory, "report.html");
            File.WriteAllText(html, "<html><body><h1>Weak passwords</h1></body></html>");

            // Quotes are needed because the directory name contains spaces. All options go as one
            // string.
            var pdf = PdfGenerator.HtmlToPdf(directory, directory, "report.pdf", new[] { "\"" + html + "\"" },
                new[] { "-s Letter -B 0 -L 0 -R 0 -T 0 --disable-smart-shrinking --encoding utf-8" }, Converter);

            Assert.Equal(Path.Combine(directory, "report.pdf"), pdf);
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
        }

        [Fact]
        public async Task HtmlToPdfFinishesWhenTheConverterWritesMuchProgressToStandardError()
        {
            var html = Path.Combine(directory, "report.html");
            File.WriteAllText(html, "<html><body><h1>Weak passwords</h1></body></html>");
            // The shell runs this script as the converter: more progress text than a pipe holds, then the real conversion.
            var script = Path.Combine(directory, "converter.sh");
            // /bin/sh is the executable and the script path its argument, so the shell runs the
            // script. exec then replaces it with wkhtmltopdf, passing on every argument after the
            // script through "$@".
            File.WriteAllText(script, "head -c 200000 /dev/zero | tr '\\0' '=' >&2\nexec " + Converter + " \"$@\"\n");

            var conversion = Task.Run(() => PdfGenerator.HtmlToPdf(directory, directory, "report.pdf", new[] { "\"" + html + "\"" },
                new[] { "\"" + script + "\"" }, "/bin/sh"));

            // Running on the thread pool makes a hang show up as losing the race to the 30-second
            // delay instead of stalling the whole run.
            Assert.Same(conversion, await Task.WhenAny(conversion, Task.Delay(TimeSpan.FromSeconds(30))));
            Assert.StartsWith("%PDF", File.ReadAllText(await conversion));
        }

        [Fact]
        public void HtmlToPdfWrapsEveryFailure()
        {
            // A missing input is wrapped in a plain Exception whose message names the output file
            // and whose inner exception holds the cause.
            var missing = Assert.Throws<Exception>(() => PdfGenerator.HtmlToPdf(directory, directory, "missing.pdf",
                new[] { Path.Combine(directory, "missing.html") }, null, Converter));
            Assert.Contains("missing.pdf", missing.Message);
            Assert.NotNull(missing.InnerException);

            // An empty input list is rejected, and its reason arrives as the inner message.
            var noUrls = Assert.Throws<Exception>(() => PdfGenerator.HtmlToPdf(directory, directory, "none.pdf", new string[0], null, Converter));
            Assert.Equal("No input URLs provided for HtmlToPdf", noUrls.InnerException.Message);
        }
    }
}
