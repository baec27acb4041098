// Part of the stand-in for InTheHand.WindowsMobile (PocketOutlook, Telephony): messages the
// device would compose, send or dial are written as files to an outbox folder instead.
//
// Folder: environment variable SYDANIA_OUTBOX, else <temp>/sydania-outbox (created when needed).
// One UTF-8 file per item, named <yyyyMMdd-HHmmss-fff>-<nnnn>-<kind>.txt (nnnn counts up within
// the run), kind = mail, sms or call:
//   Kind: mail
//   Account: <account name>
//   To: <recipient>
//   Subject: <subject>            (mail only)
//   Attachment: <path>            (one line per attachment, mail only)
//   <empty line>
//   <body>                        (mail and sms)
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace InTheHand.WindowsMobile
{
    internal static class Outbox
    {
        private static int counter;

        internal static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("SYDANIA_OUTBOX");
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "sydania-outbox") : folder;
            }
        }

        internal static string Write(string kind, string account, string to, string subject, string body, string[] attachments)
        {
            StringBuilder text = new StringBuilder();
            text.Append("Kind: ").Append(kind).Append('\n');
            if (account != null)
                text.Append("Account: ").Append(account).Append('\n');
            text.Append("To: ").Append(to).Append('\n');
            if (subject != null)
                text.Append("Subject: ").Append(subject).Append('\n');
            if (attachments != null)
                foreach (string attachment in attachments)
                    if (attachment != null)
                        text.Append("Attachment: ").Append(attachment).Append('\n');
            if (body != null)
                text.Append('\n').Append(body);

            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, string.Format("{0:yyyyMMdd-HHmmss-fff}-{2:D4}-{1}.txt",
                DateTime.Now, kind, Interlocked.Increment(ref counter)));
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
            return path;
        }
    }
}
