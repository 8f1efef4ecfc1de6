// Stand-in for Aspose.Email's mboxrd writer (a paid library that no registry serves here).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    /// <summary>
    /// Writes messages to one mbox file in mboxrd form. Each message is appended to the file
    /// before WriteMessage returns.
    /// </summary>
    public class MboxrdStorageWriter : IDisposable
    {
        private static readonly Encoding Bytes = Encoding.GetEncoding("iso-8859-1");
        private static readonly Regex FromLine = new Regex("^>*From ", RegexOptions.Multiline);
        private readonly string path;

        public MboxrdStorageWriter(string path, bool create)
        {
            this.path = path;
            if (create)
            {
                File.WriteAllText(path, "");
            }
        }

        public void WriteMessage(MailMessage mail)
        {
            MailboxAddress sender = mail.Message.From.Mailboxes.FirstOrDefault();
            DateTime date = mail.Message.Date.UtcDateTime;
            string separator = string.Format(CultureInfo.InvariantCulture, "From {0} {1:ddd MMM} {2,2} {1:HH:mm:ss yyyy}\n", sender == null ? "MAILER-DAEMON" : sender.Address, date, date.Day);
            MemoryStream body = new MemoryStream();
            mail.Message.WriteTo(new FormatOptions { NewLineFormat = NewLineFormat.Unix }, body);
            string text = FromLine.Replace(Bytes.GetString(body.ToArray()), ">$0");
            File.AppendAllText(path, separator + text + (text.EndsWith("\n") ? "\n" : "\n\n"), Bytes);
        }

        /// <summary>
        /// Nothing stays open between messages, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
