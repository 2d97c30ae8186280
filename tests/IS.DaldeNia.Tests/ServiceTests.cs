/*
 * Tests of service operations: ECIS export of operations, warnings about a person's constrained
 * vehicles controlled by an inspectorate option, and SMS sending with status requests, including
 * the checks on number and text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.BLL;
using IS.DaldeNia.BLL.Operation;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Core.Data.Domain.Operation.Views;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.DaldeNia.Tests
{
    public class ServiceTests : DbTest
    {
        [Fact]
        public void EcisExport_SavedTwice_UpdatesItsRecord_AndShowsInTheView()
        {
            // Only this operation has the Presentment type, which IsAdministrationViolation later
            // reports as true.
            var exported = new Operation { OperationType_Id = PlatformOperationTypeConsts.Presentment };
            var notExported = new Operation();
            Add(exported, notExported);
            var bll = new EcisExportOperationViewBLL(Main, uow);

            bll.EcisExportSave(new List<long> { exported.Id }, 5, "first.xml");
            // Exporting the same operation again replaces its inspector and file name instead of
            // adding a record, as the single EcisExport row shows.
            bll.EcisExportSave(new List<long> { exported.Id }, 6, "second.xml");

            var rows = Rows<EcisExportOperationView>(bll.GetAll(new BaseQueryParam()));
            // The operation that was never exported is still listed, with a null inspector and
            // file name.
            Assert.Equal(new long?[] { 6, null }, rows.Select(x => x.Inspector_Id));
            Assert.Equal(new[] { "second.xml", null }, rows.Select(x => x.FileName));
            Assert.Equal(1, uow.Context.Set<EcisExport>().Count());
            Assert.True(bll.IsAdministrationViolation(rows[0].OperationType_Id));
            Assert.False(bll.IsAdministrationViolation(rows[1].OperationType_Id));
        }

        /// <summary>
        /// Stores the option value for inspectorate 1 and three vehicles: person 1 has one
        /// constrained and one unconstrained vehicle, and person 2 has one constrained vehicle.
        /// </summary>
        private void AddCars(string optionValue)
        {
            Add(new Option { Inspectorate_Id = 1, OptionType_Id = PlatformOptionTypeConsts.WarningCarConstraintOnAddPersonToOperation, ValueData = optionValue },
                new CarView { Person_Id = 1, GrzSerieNumber = "A111AA", ConstraintTypeName = "Арест", ConstraintDate = new DateTime(2026, 3, 1) },
                new CarView { Person_Id = 1, GrzSerieNumber = "B222BB" },
                new CarView { Person_Id = 2, GrzSerieNumber = "C333CC", ConstraintTypeName = "Запрет", ConstraintDate = new DateTime(2026, 4, 1) });
        }

        [Fact]
        public void PersonWarnings_ListConstrainedVehicles_OfEachPersonChecked()
        {
            AddCars("1");
            // The inspector belongs to inspectorate 1, the one whose option was stored.
            var service = new PersonOperationService(new Inspector { Inspectorate_Id = 1 }, Main, uow);

            // Each person gets one warning, and person 1's unconstrained B222BB is left out of it.
            var first = Assert.Single(service.CheckWarnings(1));
            var second = Assert.Single(service.CheckWarnings(2));

            Assert.Equal(PersonWarningType.HasCarConstraints, first.WarningType);
            // The date is built with the current culture's short date format, the same way the
            // expected message formats it.
            Assert.Equal($"У данного владельца имеется техника с наложенными ограничениями:\r\nГРЗ: A111AA; ограничение: Арест от {new DateTime(2026, 3, 1):d}", first.Message);
            Assert.Equal($"У данного владельца имеется техника с наложенными ограничениями:\r\nГРЗ: C333CC; ограничение: Запрет от {new DateTime(2026, 4, 1):d}", second.Message);
            // Person 3 has no vehicles, so there is no warning.
            Assert.Empty(service.CheckWarnings(3));
        }

        [Fact]
        public void PersonWarnings_OptionOff_GivesNone()
        {
            // With option value 0, the same constrained vehicles give no warning.
            AddCars("0");

            Assert.Empty(new PersonOperationService(new Inspector { Inspectorate_Id = 1 }, Main, uow).CheckWarnings(1));
        }

        [Fact]
        public void Sms_SentThenStatusRequested_AndListedInTheRegister()
        {
            // The old message falls before today's register start, and it was stored without a
            // Status, so the status request does not count it. Person 1 supplies the phone.
            Add(new SmsMessage { MessageDate = new DateTime(2020, 1, 1), Phone = "old" }, new Person { Name = "Иванов", Phone = "+7 (912) 345-67-89" });
            var bll = new SmsMessageBLL(Main, uow);

            // SendSms returns the new message's id as text.
            var id = long.Parse(bll.SendSms(bll.GetPerson(1).Phone, "Ждём вас"));
            // The first request marks the one sent message delivered; the second finds none left
            // to mark.
            Assert.Equal("Получено 1 статусов.", bll.SmsStatusRequest());
            Assert.Equal("Статусы не обнаружены.", bll.SmsStatusRequest());

            var sms = Rows<SmsMessage>(bll.GetAll(new RegisterQueryParam { StartDate = DateTime.Today })).Single();
            // The phone is stored exactly as given, with its spaces, brackets and dashes.
            Assert.Equal((id, "+7 (912) 345-67-89", "Ждём вас", SMEVAgent.StatusDelivered), (sms.Id, sms.Phone, sms.Text, sms.Status));
        }

        [Fact]
        public void Sms_WithMissingOrWrongNumberOrNoText_IsRefused()
        {
            var bll = new SmsMessageBLL(Main, uow);

            // A blank number, a number that fails the format check and blank text each throw their
            // own message.
            Assert.Equal("Номер для СМС не найден.", Assert.Throws<Exception>(() => bll.SendSms(" ", "text")).Message);
            Assert.Equal("Введите корректный номер для СМС.", Assert.Throws<Exception>(() => bll.SendSms("912 345-67-89", "text")).Message);
            Assert.Equal("Введите текст сообщения.", Assert.Throws<Exception>(() => bll.SendSms("89123456789", " ")).Message);
            // No refused send stores a row.
            Assert.Empty(uow.Context.Set<SmsMessage>());
        }
    }
}
