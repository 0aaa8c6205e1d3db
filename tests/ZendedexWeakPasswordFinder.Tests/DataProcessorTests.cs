/*
 * Checks DataProcessor's summary tables, which read InformationStore's shared singleton. Each test
 * clears it with InitializeScanResults before filling it, so no test depends on another's counts.
 * Values reads column 1 of every row as an int.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;
using Zendedex.WeakPasswordFinder.Business;

namespace Zendedex.WeakPasswordFinder.Tests
{
    public class DataProcessorTests
    {
        private static int[] Values(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => (int)row[1]).ToArray();
        }

        [Fact]
        public void DuplicatePasswordsTableCountsHashesSharedByEqualBytes()
        {
            InformationStore.Instance.InitializeScanResults();
            var map = InformationStore.Instance.HashToAccountsMap;
            // Hash n is held by n accounts, each account bringing its own array.
            foreach (byte n in new byte[] { 1, 2, 3, 4, 5, 6 })
            {
                for (var account = 0; account < n; account++)
                {
                    // Each account gets a new array with equal bytes, so the map can only group
                    // them by comparing contents, not references.
                    var hash = new byte[] { 7, n };
                    if (!map.TryGetValue(hash, out var accounts))
                    {
                        map[hash] = accounts = new List<AccountInfo>();
                    }
                    accounts.Add(new AccountInfo());
                }
            }

            // Six hashes held by 1 to 6 accounts should yield four rows whose counts add up to 5.
            Assert.Equal(new[] { 1, 1, 1, 2 }, Values(DataProcessor.CreateDuplicatePasswordsSummaryTable()));
        }

        [Fact]
        public void OverallSummaryTableListsElevenCountsInReportOrder()
        {
            var store = InformationStore.Instance;
            store.InitializeScanResults();
            store.ShouldChangePasswordAdministrativeCount = 1;
            store.ShouldChangePasswordServiceCount = 2;
            store.WeakPasswordCount = 3;
            store.NonUniquePasswordsCount = 4;
            store.ClearTextPasswordCount = 5;
            store.LMHashCount = 6;
            store.DefaultComputerPasswordCount = 7;
            store.DelegatableAdminsCount = 8;
            store.AESKeysMissingCount = 9;
            store.DESEncryptionOnlyCount = 10;
            store.PreAuthNotRequiredCount = 11;

            var table = DataProcessor.CreateOverallSummaryTable();

            Assert.Equal("Weak Password Analysis Summary", table.TableName);
            // The counts are set to 1 through 11 in row order, so any reordering or dropped row
            // breaks the expected sequence.
            Assert.Equal(Enumerable.Range(1, 11), Values(table));
            Assert.Equal("Accounts with Kerberos pre-authentication disabled", table.Rows[10][0]);
        }

        [Fact]
        public void TwoRowTableLeavesTheRestOfItsOwnBase()
        {
            var store = InformationStore.Instance;
            store.InitializeScanResults();
            store.AccountsEnabledCount = 4369;
            store.ComputerAccountsCount = 200;
            store.DefaultComputerPasswordCount = 255;

            var table = DataProcessor.CreateDefaultComputerPasswordSummaryTable();

            // The first row is the default count, 255. The second is computer accounts less that
            // count, 200 - 255 = -55, so the enabled count of 4369 is not the base.
            Assert.Equal(new[] { 255, -55 }, Values(table));
            Assert.Equal("Random", table.Rows[1][0]);
        }
    }
}
