namespace Zendedex.WeakPasswordFinder.Business
{
    /// <summary>
    /// One account that holds a password hash in InformationStore.HashToAccountsMap.
    /// </summary>
    public class AccountInfo
    {
    }
}
