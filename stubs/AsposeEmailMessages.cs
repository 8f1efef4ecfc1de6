// Stand-in for Aspose.Email's message, save and licence types (a paid library that no
// registry serves here). The messages are MimeKit's; Save writes the message's MIME form.
using System;
using System.IO;
using MimeKit;

namespace Aspose.Email
{
    public class MailMessage
    {
        public MailMessage(MimeMessage message)
        {
            Message = message;
        }

        public MimeMessage Message { get; private set; }
    }

    public enum MailMessageSaveType
    {
        EmlxFormat
    }

    public class SaveOptions
    {
        public static readonly SaveOptions DefaultEml = new SaveOptions();
        public static readonly SaveOptions DefaultMsg = new SaveOptions();

        public static SaveOptions CreateSaveOptions(MailMessageSaveType saveType)
        {
            return new SaveOptions();
        }
    }

    /// <summary>
    /// The library's licence check: here it always refuses.
    /// </summary>
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("The licence was refused.");
        }
    }
}

namespace Aspose.Email.Mapi
{
    public class MapiMessage
    {
        private readonly MailMessage mail;

        private MapiMessage(MailMessage mail)
        {
            this.mail = mail;
        }

        public string MessageClass
        {
            get
            {
                return "IPM.Note";
            }
        }

        public string Subject
        {
            get
            {
                return mail.Message.Subject;
            }
        }

        public static MapiMessage FromMailMessage(MailMessage mail)
        {
            return new MapiMessage(mail);
        }

        public void Save(string path, SaveOptions options)
        {
            mail.Message.WriteTo(path);
        }
    }
}
