/*
 * Builds report files from a fixed sample scan rather than a real one: it fills the shared
 * InformationStore singleton with invented counts and a small hash map, recreates an empty output
 * folder under the system temp path, loads a branding theme, and passes both to
 * ReportCreator.CreateReports. The store is set up in Main before the report step runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Zendedex.WeakPasswordFinder.Business;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zendedex.WeakPasswordFinder.Branding;
using Zendedex.WeakPasswordFinder.Themes;

namespace Zendedex.WeakPasswordFinder.ReportTests
{
    class Program
    {
        static void Main(string[] args)
        {
            InformationStore.Instance.InitializeScanResults();

            #region Simulate scan
            InformationStore.Instance.ScanStartTime = DateTime.Now;
            // The end time is 14 minutes after the start, so the scan duration in the report comes
            // out as 14 minutes.
            InformationStore.Instance.ScanEndTime = InformationStore.Instance.ScanStartTime.AddMinutes(14.0d);
            InformationStore.Instance.DomainName = "contoso.com";
            InformationStore.Instance.CompanyName = "Contoso, Inc.";

            SimulateScan();
            #endregion

            string tempFolder = Path.Combine(Path.GetTempPath(), "UnitTestOutput");

            // A recursive delete clears files left by earlier runs, so the folder holds only this
            // run's reports.
            if (Directory.Exists(tempFolder))
                Directory.Delete(tempFolder, true);

            Directory.CreateDirectory(tempFolder);

            Console.WriteLine(@"Creating report files...");
            // ReadBrandTheme is evaluated here, so a missing configuration file throws only after
            // the output folder has been recreated.
            ReportCreator.CreateReports(tempFolder, ReadBrandTheme());
        }

        private static void SimulateScan()
        {
            InformationStore.Instance.AccountsTotalCount = 5302;
            InformationStore.Instance.AccountsEnabledCount = 4369;
            InformationStore.Instance.ComputerAccountsCount = 200;
            InformationStore.Instance.AdministrativeAccountsCount = 8;
            InformationStore.Instance.DefaultComputerPasswordCount = 255;
            InformationStore.Instance.WeakPasswordCount = 1024;
            InformationStore.Instance.ClearTextPasswordCount = 510;
            InformationStore.Instance.LMHashCount = 115;
            InformationStore.Instance.DelegatableAdminsCount = 185;
            InformationStore.Instance.AESKeysMissingCount = 190;
            InformationStore.Instance.DESEncryptionOnlyCount = 89;

            // Byte-array keys compare by reference, so the three keys stay distinct even if their
            // contents matched.
            var map = new Dictionary<byte[], IList<AccountInfo>>();

            // The lists contain nulls rather than accounts; only their lengths (2, 3, 3) differ.
            map.Add(new byte[] {0, 1}, new List<AccountInfo> {null, null});
            map.Add(new byte[] {0, 2}, new List<AccountInfo> {null, null, null});
            map.Add(new byte[] {0, 3}, new List<AccountInfo> {null, null, null});

            InformationStore.Instance.HashToAccountsMap = map;
        }

        private static BrandingTheme ReadBrandTheme()
        {
            // The configuration file is looked up relative to the entry assembly's directory, not
            // the current working directory.
            string themeFolderRoot = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            var result = new BrandingTheme();

            JObject lpdConfig = new JObject();

            string lpdConfigPath = Path.Combine(themeFolderRoot, "Configuration/LPD_Configuration.json");
            // A missing file throws instead of going on with the empty JObject created above.
            if (File.Exists(lpdConfigPath))
            {
                // if the file exists, then read it
                lpdConfig = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(lpdConfigPath));
            }
            else
            {
                // something has gone really wrong
                throw new Exception("Theme Configuration was not found");
            }

            var brandingManager = new BrandingManager(lpdConfig, themeFolderRoot);
                BrandUtil.SetCompanyTheme(brandingManager, result);

            return result;
        }
    }
}
