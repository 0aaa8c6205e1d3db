/*
 * Holds the connection settings and scan results in one process-wide instance that the scanner and
 * the report builders share. Settings, per-weakness counters and account totals are plain settable
 * properties. InitializeScanResults zeroes every counter and creates a new hash-to-accounts map;
 * it must run before a scan, because the map is null until then. WeaknessesCount is recomputed
 * from nine counters each time it is read, and no access here is synchronised.
 */
using System;
using System.Collections.Generic;
using System.Net;
using DSInternals.Common.Cryptography;

namespace Zendedex.WeakPasswordFinder.Business
{
    public sealed class InformationStore
    {
        private const int PasswordDictionaryInitialCapacity = 10000;

        /// <summary>
        /// The private constructor and this eager static instance together make this the only
        /// instance.
        /// </summary>
        public static InformationStore Instance { get; } = new InformationStore();

        private InformationStore()
        {
        }

        public string DomainDistinguishedName { get; set; }
        public string DomainName { get; set; }
        public string Server { get; set; }
        public string CompanyName { get; set; }
        public NetworkCredential Credential { get; set; }
        public bool UseCurrentCredentials { get; set; }

        public int ClearTextPasswordCount { get; set; }
        public int LMHashCount { get; set; }
        public int EmptyPasswordCount { get; set; }
        public int WeakPasswordCount { get; set; }
        public int WeakHistoricalPasswordCount { get; set; }
        public int DefaultComputerPasswordCount { get; set; }

        public int PasswordNotRequiredCount { get; set; }
        public int PasswordNeverExpiresCount { get; set; }
        public int AESKeysMissingCount { get; set; }
        public int PreAuthNotRequiredCount { get; set; }
        public int DESEncryptionOnlyCount { get; set; }
        public int DelegatableAdminsCount { get; set; }
        public int NonUniquePasswordsCount { get; set; }
        public int ShouldChangePasswordCount { get; set; }
        public int ShouldChangePasswordServiceCount { get; set; }
        public int ShouldChangePasswordAdministrativeCount { get; set; }

        /// <summary>
        /// Keyed by password hash bytes. Each list holds the accounts that share that hash, so any
        /// list longer than one marks a reused password.
        /// </summary>
        public IDictionary<byte[], IList<AccountInfo>> HashToAccountsMap { get; set; }
        /// <summary>
        /// An account with several weaknesses counts once for each. For example, a weak password
        /// that is also stored as an LM hash adds 2.
        /// </summary>
        public int WeaknessesCount => ClearTextPasswordCount + AESKeysMissingCount + DefaultComputerPasswordCount + DelegatableAdminsCount + DESEncryptionOnlyCount + NonUniquePasswordsCount + LMHashCount + PreAuthNotRequiredCount + WeakPasswordCount;

        public int AccountsTotalCount { get; set; }
        public int AccountsEnabledCount { get; set; }
        public int AdministrativeAccountsCount { get; set; }
        public int ComputerAccountsCount { get; set; }
        public int ServiceAccountsCount { get; set; }

        public DateTime ScanStartTime { get; set; }
        public DateTime ScanEndTime { get; set; }

        /// <summary>
        /// Connection settings and the scan start and end times are left unchanged by this reset.
        /// </summary>
        public void InitializeScanResults()
        {
            AccountsTotalCount = 0;
            AccountsEnabledCount = 0;
            AdministrativeAccountsCount = 0;
            ComputerAccountsCount = 0;
            ServiceAccountsCount = 0;

            ClearTextPasswordCount = 0;
            LMHashCount = 0;
            EmptyPasswordCount = 0;
            WeakPasswordCount = 0;
            WeakHistoricalPasswordCount = 0;
            DefaultComputerPasswordCount = 0;

            PasswordNotRequiredCount = 0;
            PasswordNeverExpiresCount = 0;
            AESKeysMissingCount = 0;
            PreAuthNotRequiredCount = 0;
            DESEncryptionOnlyCount = 0;
            DelegatableAdminsCount = 0;
            NonUniquePasswordsCount = 0;
            ShouldChangePasswordCount = 0;
            ShouldChangePasswordAdministrativeCount = 0;
            ShouldChangePasswordServiceCount = 0;
            // Under the default comparer, byte array keys match only when they are the same
            // instance, so the map uses HashEqualityComparer. The capacity only sets the starting
            // size.
            HashToAccountsMap = new Dictionary<byte[], IList<AccountInfo>>(PasswordDictionaryInitialCapacity, HashEqualityComparer.GetInstance());
        }
    }
}
