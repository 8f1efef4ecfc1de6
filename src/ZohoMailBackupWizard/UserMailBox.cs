namespace ZohoMailBackupWizard
{
    /// <summary>
    /// A mailbox of the account, the element type of Form1's userMailBox list.
    /// </summary>
    public class UserMailBox
    {
    }
}
