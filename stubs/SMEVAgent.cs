// Stand-in for SMEV, the government interagency exchange that delivers SMS: it can't be had here, so messages are stored as SmsMessage rows and a status request marks them delivered.
using System;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;

namespace IS.DaldeNia.DAL.SMEV
{
    public class SMEVAgent
    {
        public const int StatusSent = 1;
        public const int StatusDelivered = 2;

        /// <summary>
        /// Stores the message as sent and answers with the new message's id.
        /// </summary>
        public string SendSms(string phone, string text)
        {
            using (var uow = new UnitOfWork(false))
            {
                var message = new SmsMessage { Phone = phone, Text = text, MessageDate = DateTime.Now, Status = StatusSent };
                new SmsMessageViewNewDAO(uow).Create(message);
                uow.SaveChanges();
                return message.Id.ToString();
            }
        }

        /// <summary>
        /// Marks every sent message delivered and returns how many it changed.
        /// </summary>
        public int SmsRequestStatus()
        {
            using (var uow = new UnitOfWork(false))
            {
                var sent = uow.Context.Set<SmsMessage>().Where(x => x.Status == StatusSent).ToList();
                sent.ForEach(x => x.Status = StatusDelivered);
                uow.SaveChanges();
                return sent.Count;
            }
        }
    }
}
