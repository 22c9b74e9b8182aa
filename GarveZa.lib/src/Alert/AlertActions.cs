using System;
using System.Net;
using System.Net.Mail;
using System.Threading;
using GarveZa.lib.Alert.Mail;

namespace GarveZa.lib.Alert
{
    /// <summary>
    /// Makes the action named in the alert list's Alert Action column; "" or an unknown name
    /// gives null.
    /// </summary>
    public class AlertActionFactory
    {
        public static IAlertAction GetAction(string name)
        {
            switch (name)
            {
                case PopupAlertAction.Name:
                    return new PopupAlertAction();
                case MailAlertAction.Name:
                    return new MailAlertAction();
            }
            return null;
        }
    }

    /// <summary>
    /// Collects the texts of one check's matches (LogInfo) and hands them on when the rule
    /// fires (DoAction); ClearInfo drops them when it does not.
    /// </summary>
    public abstract class AlertActionBase : IAlertAction
    {
        private string info = "";

        public void DoAction(String alertInfo)
        {
            string text = info + alertInfo;
            info = "";
            Act(text);
        }

        public void LogInfo(String alertInfo)
        {
            info += alertInfo;
        }

        public void ClearInfo()
        {
            info = "";
        }

        protected abstract void Act(string text);
    }

    /// <summary>
    /// Shows the alert text in the alert status window.
    /// </summary>
    public class PopupAlertAction : AlertActionBase
    {
        public const string Name = "Pop-up Alert Form";

        protected override void Act(string text)
        {
            theAlertStatusForm.GetInstance().ShowString = text;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Mails the alert text with the settings of the Alert Mail Configure dialog. The mail is
    /// sent on a pool thread; a failure goes to the error log. Without a text (the rule's
    /// interval ended on another node's packet) nothing is sent, as the pop-up shows nothing.
    /// </summary>
    public class MailAlertAction : AlertActionBase
    {
        public const string Name = "Send Alert Email";

        protected override void Act(string text)
        {
            if (text == "")
                return;
            MailConfig cfg = theMailConfig.GetInstance();
            ThreadPool.QueueUserWorkItem(delegate(object state)
            {
                try
                {
                    MailMessage msg = new MailMessage();
                    msg.From = new MailAddress(cfg.From);
                    AddAll(msg.To, cfg.GetAddresses(AddressType.To));
                    AddAll(msg.CC, cfg.GetAddresses(AddressType.Cc));
                    AddAll(msg.Bcc, cfg.GetAddresses(AddressType.Bcc));
                    msg.Subject = cfg.Subject;
                    msg.Body = text;
                    SmtpClient smtp = new SmtpClient(cfg.Server, cfg.Port);
                    if (cfg.User != "")
                        smtp.Credentials = new NetworkCredential(cfg.User, cfg.Password);
                    smtp.Send(msg);
                }
                catch (Exception e)
                {
                    theErrorLog.Msg(e);
                }
            });
        }

        private static void AddAll(MailAddressCollection list, string addresses)
        {
            foreach (string a in addresses.Split(',', ';'))
            {
                if (a.Trim() != "")
                    list.Add(a.Trim());
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
