/*
 * Turns the scan counters held by the InformationStore singleton into small two-column DataTables
 * of label and count rows, for the report charts and the summary. Most public methods pair one
 * flagged count with the rest of a base total, which is enabled accounts, computer accounts or
 * administrative accounts. They pass the pairs to CreateSummaryTable, which fills a table whose
 * schema comes from CreateEmptySummaryTable. The duplicate-password table works differently: it
 * buckets the hash-to-accounts map by group size. Values are read when each method is called, so
 * the scan must have filled the store first.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data;

namespace Zendedex.WeakPasswordFinder.Business
{
    public class DataProcessor
    {
        /// <summary>
        /// The row writer and the schema builder both look columns up by these names, so a name
        /// changed in one place only makes the row indexer throw.
        /// </summary>
        private const string PropertyColumnName = "Property";
        private const string ValueColumnName = "Value";

        public static DataTable CreateAesMissingSummaryTable()
        {
            // The second row is the enabled accounts left over. For example, 40 enabled accounts
            // with 6 missing AES keys give rows of 6 and 34.
            return CreateSummaryTable(new[]
            {
                new KeyValuePair<string, int>("Legacy Keys", InformationStore.Instance.AESKeysMissingCount),
                new KeyValuePair<string, int>("AES Keys", InformationStore.Instance.AccountsEnabledCount - InformationStore.Instance.AESKeysMissingCount)
            });
        }

        public static DataTable CreateReversiblyEncryptedPasswordsSummaryTable()
        {
            return CreateSummaryTable(new[]
            {
              new KeyValuePair<string, int>("Passwords with Reversible Encryption", InformationStore.Instance.ClearTextPasswordCount),
              new KeyValuePair<string, int>("Hashed Passwords", InformationStore.Instance.AccountsEnabledCount - InformationStore.Instance.ClearTextPasswordCount)
            });
        }

        public static DataTable CreateLMHashSummaryTable()
        {
            return CreateSummaryTable(new[]
            {
                new KeyValuePair<string, int>("LM Hash Present", InformationStore.Instance.LMHashCount),
                new KeyValuePair<string, int>("LM Hash Missing", InformationStore.Instance.AccountsEnabledCount - InformationStore.Instance.LMHashCount)
            });
        }

        public static DataTable CreateWeakPasswordSummaryTable()
        {
            // The "Unknown" row holds every enabled account not counted as weak.
            return CreateSummaryTable(new[]
            {
                new KeyValuePair<string, int>("Weak Passwords", InformationStore.Instance.WeakPasswordCount),
                new KeyValuePair<string, int>("Unknown", InformationStore.Instance.AccountsEnabledCount - InformationStore.Instance.WeakPasswordCount)
            });
        }

        public static DataTable CreatePreAuthNotRequiredSummaryTable()
        {
            // The labels describe the pre-authentication state: the flagged count fills "Disabled"
            // and the remaining enabled accounts fill "Enabled".
            return CreateSummaryTable(new[]
            {
                new KeyValuePair<string, int>("Disabled", InformationStore.Instance.PreAuthNotRequiredCount),
                new KeyValuePair<string, int>("Enabled", InformationStore.Instance.AccountsEnabledCount - InformationStore.Instance.PreAuthNotRequiredCount)
            });
        }

        public static DataTable CreateDESEncryptionOnlySummaryTable()
        {
            return CreateSummaryTable(new[]
            {
                new KeyValuePair<string, int>("DES-only", InformationStore.Instance.DESEncryptionOnlyCount),
                new KeyValuePair<string, int>("AES/DES/RC4", InformationStore.Instance.AccountsEnabledCount - InformationStore.Instance.DESEncryptionOnlyCount)
            });
        }

        public static DataTable CreateDefaultComputerPasswordSummaryTable()
        {
            // The base here is computer accounts, not enabled accounts. For example, 12 computer
            // accounts with 3 default passwords give Default 3 and Random 9.
            return CreateSummaryTable(new[]
            {
                new KeyValuePair<string, int>("Default", InformationStore.Instance.DefaultComputerPasswordCount),
                new KeyValuePair<string, int>("Random", InformationStore.Instance.ComputerAccountsCount - InformationStore.Instance.DefaultComputerPasswordCount)
            });
        }

        public static DataTable CreateDelegatableAdminsSummaryTable()
        {
            // The base is administrative accounts: delegatable admins fill "Enabled" and the other
            // administrative accounts fill "Disabled".
            return CreateSummaryTable(new[]
            {
                new KeyValuePair<string, int>("Enabled", InformationStore.Instance.DelegatableAdminsCount),
                new KeyValuePair<string, int>("Disabled", InformationStore.Instance.AdministrativeAccountsCount - InformationStore.Instance.DelegatableAdminsCount)
            });
        }

        public static DataTable CreateDuplicatePasswordsSummaryTable()
        {
            // Each counter counts distinct shared hashes, which means passwords, not the accounts
            // using them.
            int usedTwice = 0;
            int usedThreeTimes = 0;
            int usedFourTimes = 0;
            int usedFiveOrMoreTimes = 0;
            // Only lists with more than one account mean a shared password. For example, lists of
            // sizes 1, 2, 2 and 7 give two passwords used twice and one used five or more times.
            foreach (IList<AccountInfo> accountInfoList in InformationStore.Instance.HashToAccountsMap.Values.Where(list => list.Count > 1))
            {
                switch (accountInfoList.Count)
                {
                    case 2:
                        ++usedTwice;
                        break;
                    case 3:
                        ++usedThreeTimes;
                        break;
                    case 4:
                        ++usedFourTimes;
                        break;
                    // Because the filter already removed sizes 0 and 1, this branch only ever sees
                    // sizes of 5 or more.
                    default:
                        ++usedFiveOrMoreTimes;
                        break;
                }
            }
            return CreateSummaryTable(new[]
            {
                new KeyValuePair<string, int>("Passwords used twice", usedTwice),
                new KeyValuePair<string, int>("Passwords used 3 times", usedThreeTimes),
                new KeyValuePair<string, int>("Passwords used 4 times", usedFourTimes),
                new KeyValuePair<string, int>("Passwords used 5 or more times", usedFiveOrMoreTimes)
            });
        }

        public static DataTable CreateOverallSummaryTable()
        {
            // Rows appear in the report in this order. Every label must be distinct, because the
            // Property column is the primary key.
            DataTable table = CreateSummaryTable(new[]
            {
                new KeyValuePair<string, int>("Administrative accounts whose passwords should be changed", InformationStore.Instance.ShouldChangePasswordAdministrativeCount),
                new KeyValuePair<string, int>("Service accounts whose passwords should be changed", InformationStore.Instance.ShouldChangePasswordServiceCount),
                new KeyValuePair<string, int>("Accounts with weak passwords", InformationStore.Instance.WeakPasswordCount),
                new KeyValuePair<string, int>("Accounts with non-unique password", InformationStore.Instance.NonUniquePasswordsCount),
                new KeyValuePair<string, int>("Passwords stored using reversible encryption", InformationStore.Instance.ClearTextPasswordCount),
                new KeyValuePair<string, int>("Passwords stored in LM hash form", InformationStore.Instance.LMHashCount),
                new KeyValuePair<string, int>("Computer accounts with default passwords", InformationStore.Instance.DefaultComputerPasswordCount),
                new KeyValuePair<string, int>("Delegatable administrative accounts", InformationStore.Instance.DelegatableAdminsCount),
                new KeyValuePair<string, int>("Accounts missing Kerberos AES keys", InformationStore.Instance.AESKeysMissingCount),
                new KeyValuePair<string, int>("Accounts with Kerberos DES-only encryption", InformationStore.Instance.DESEncryptionOnlyCount),
                new KeyValuePair<string, int>("Accounts with Kerberos pre-authentication disabled", InformationStore.Instance.PreAuthNotRequiredCount)
            });
            // Only this table is given a name; the other summary tables keep the DataTable
            // default.
            table.TableName = "Weak Password Analysis Summary";
            return table;
        }

        /// <summary>
        /// Adds one row per pair, in the order given. A repeated label throws a ConstraintException
        /// from the primary key, and an empty array yields a table with its columns but no rows.
        /// </summary>
        private static DataTable CreateSummaryTable(params KeyValuePair<string, int>[] properties)
        {
            DataTable table = CreateEmptySummaryTable();
            foreach (KeyValuePair<string,int> keyValuePair in properties)
            {
                DataRow row = table.NewRow();
                row[PropertyColumnName] = keyValuePair.Key;
                row[ValueColumnName] = keyValuePair.Value;
                table.Rows.Add(row);
            }
            return table;
        }

        private static DataTable CreateEmptySummaryTable()
        {
            DataTable table = new DataTable();
            DataColumn propertyColumn = new DataColumn(PropertyColumnName);
            propertyColumn.DataType = typeof (string);
            table.Columns.Add(propertyColumn);
            // Making Property the primary key also makes it unique and non-null, so each label can
            // occur only once per table.
            table.PrimaryKey = new[]
            {
              propertyColumn
            };
            DataColumn valueColumn = new DataColumn(ValueColumnName);
            valueColumn.DataType = typeof (int);
            table.Columns.Add(valueColumn);
            return table;
        }
    }
}
