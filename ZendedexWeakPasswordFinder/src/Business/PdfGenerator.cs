using System;
using System.Diagnostics;
using System.IO;

namespace Zendedex.WeakPasswordFinder.Business
{
    /// <summary>
    /// Runs wkhtmltopdf as a hidden child process. Every failure, including a bad exit code, is
    /// rethrown wrapped in one exception that names the inputs and the output file.
    /// </summary>
    public class PdfGenerator
    {
        /// <summary>
        /// Generates a PDF from one or multiple web pages.
        /// Waits up to 60 seconds for the PDF generator to finish.
        /// </summary>
        /// <param name="urls">Input URLs for the PDF generator to grab.  This can point to an external site or a local file.</param>
        /// <param name="options">Options array to pass to the PDF generator.</param>
        /// <returns>Output filename</returns>
        public static string HtmlToPdf(string workingDirectory, string pdfOutputLocation, string outputFilename, string[] urls, string[] options, string pdfHtmlToPdfExePath)
        {
            string generationPage = string.Empty;
            Process p = null;
            try
            {
                if (urls == null || urls.Length == 0)
                    throw new Exception("No input URLs provided for HtmlToPdf");

                generationPage = string.Join(" ", urls);
                string output = " \"" + Path.Combine(pdfOutputLocation, outputFilename) + "\"";
              
                p = new Process
                {
                    StartInfo =
                    {
                        FileName = pdfHtmlToPdfExePath
                    }
                };
                // Arguments go in this order: options, then input URLs, then the quoted output
                // path. Callers must quote URLs that contain spaces.
                p.StartInfo.Arguments = (options == null ? "" : string.Join(" ", options)) + " " + generationPage + output;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.WorkingDirectory = workingDirectory;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.CreateNoWindow = true;

                p.Start();

                // Standard error is read alongside standard output, so that neither pipe fills up
                // and blocks the converter. ReadToEnd returns only after the process closes its
                // output, so the 60-second wait below starts after output has ended.
                var stdErrorReading = p.StandardError.ReadToEndAsync();
                string stdOutput = p.StandardOutput.ReadToEnd();
                string stdError = stdErrorReading.Result;

                // A converter still running after the wait is killed, and the run fails in the
                // catch below.
                if (!p.WaitForExit(60000))
                {
                    p.Kill();
                }
                int exitCode = p.ExitCode;

                //0 is success, 2 is success with some queued file in the process (could be images, stylesheets, and the like) - queued files should not generate a failure
                if (exitCode == 0 || exitCode == 2)
                {
                    return Path.Combine(pdfOutputLocation, outputFilename);
                }
                else
                {
                    // For any other exit code, stderr becomes the message of the inner exception.
                    throw new Exception(stdError);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Problem generating PDF from HTML, URLs: " + generationPage + ", outputFilename: " + outputFilename, ex);
            }
            finally
            {
                p?.Close();
            }
        }
    }
}
