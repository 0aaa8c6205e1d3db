// Stand-in for the DSInternals.Common library, which no registry here serves: only the member
// that InformationStore calls, written from its use there.
using System.Collections.Generic;
using System.Linq;

namespace DSInternals.Common.Cryptography
{
    /// <summary>
    /// Compares password hashes by their bytes, so that equal hashes in different arrays are one key.
    /// </summary>
    public sealed class HashEqualityComparer : IEqualityComparer<byte[]>
    {
        private static readonly HashEqualityComparer Instance = new HashEqualityComparer();

        private HashEqualityComparer()
        {
        }

        public static HashEqualityComparer GetInstance()
        {
            return Instance;
        }

        public bool Equals(byte[] x, byte[] y)
        {
            return x == y || (x != null && y != null && x.SequenceEqual(y));
        }

        public int GetHashCode(byte[] obj)
        {
            int hash = 17;
            foreach (byte value in obj)
            {
                hash = unchecked(hash * 31 + value);
            }
            return hash;
        }
    }
}
