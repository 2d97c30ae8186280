/*
 * Serves the SMS message register and sends SMS through SMEVAgent. SendSms rejects a blank phone,
 * a phone that is not 11 characters long after stripping formatting, and blank text. It then
 * passes the phone as given, not the stripped form, to the agent. SmsStatusRequest asks the agent
 * for statuses and reports how many arrived, and GetPerson uses a person BLL that is created on
 * first use.
 */
using IS.DaldeNia.BLL.NSI;
using IS.DaldeNia.BLL.NSI.Interface;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using System;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL
{
    public class SmsMessageBLL : BaseBLL<SmsMessage, RegisterQueryParam>
    {
        private IPersonBLL<Person> personBLL;
        public SmsMessageBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        /// <summary>
        /// Created on first access with this BLL's rights and unit of work; being virtual, it can
        /// be replaced by a subclass.
        /// </summary>
        protected virtual IPersonBLL<Person> PersonBLL
        {
            get
            {
                if (personBLL == null)
                {
                    personBLL = new PersonBLL(_userRights, uow);
                }
                return personBLL;
            }
        }
        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<SmsMessageViewNewDAO, IAbstractGetAllDAO>();
        }        
        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("MessageDate", OrderType.Asc);
        }
        protected string GetNumberForSMS(string phone)
        {
            // Removes only plus signs, spaces, parentheses and hyphens, so "+7 (912) 345-67-89"
            // becomes "79123456789". Other characters, such as dots or letters, remain and count
            // toward the length.
            return phone.Replace("+", "").Replace(" ", "").Replace("(", "").Replace(")", "").Replace("-", "");
        }

        public string SendSms(string phone, string text)
        {
            if (string.IsNullOrWhiteSpace(phone))
            {
                throw new Exception("Номер для СМС не найден.");
            }
            // The check counts characters, not digits: exactly 11 after stripping passes, so "+7
            // 912 345 67 89" is accepted and a 10-digit number is refused.
            if (GetNumberForSMS(phone).Length != 11)
            {
                throw new Exception("Введите корректный номер для СМС.");
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                throw new Exception("Введите текст сообщения.");
            }
            SMEVAgent smevAgent = new SMEVAgent();
            return smevAgent.SendSms(phone, text);
        }
        public string SmsStatusRequest()
        {
            SMEVAgent smevAgent = new SMEVAgent();
            int result = smevAgent.SmsRequestStatus();
            // A count of zero or a negative count both give the no-statuses text.
            return result > 0 ? $"Получено {result} статусов." : "Статусы не обнаружены.";
        }
        public Person GetPerson(long personId)
        {
            return PersonBLL.GetById(personId);
        }
    }
}
