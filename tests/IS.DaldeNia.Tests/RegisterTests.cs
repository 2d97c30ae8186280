/*
 * Tests of register listings: GEPS messages by date range, operations of an inspectorate with sums
 * and of other inspectorates, taxis under archive and date filters, and GEPS template params. Rows
 * are stored directly or through a BLL and then read through the register BLLs on the same uow.
 */
using System;
using System.Linq;
using IS.DaldeNia.BLL;
using IS.DaldeNia.BLL.Operation;
using IS.DaldeNia.BLL.Operation.SMEV;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Taxi;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.DaldeNia.Tests
{
    public class RegisterTests : DbTest
    {
        /// <summary>
        /// The fixed base time that every test date is offset from.
        /// </summary>
        private static readonly DateTime Jan1 = new DateTime(2026, 1, 1);

        [Fact]
        public void GEPSMessages_InDateRange_OldestFirst()
        {
            // The rows are stored out of order, and the one a month later falls outside the 20-day
            // range.
            Add(new GEPSMessageView { MessageDate = Jan1.AddDays(5) }, new GEPSMessageView { MessageDate = Jan1 }, new GEPSMessageView { MessageDate = Jan1.AddMonths(1) });

            var rows = Rows<GEPSMessageView>(new GEPSMessageViewBLL(Main, uow).GetAll(new RegisterQueryParam { StartDate = Jan1, EndDate = Jan1.AddDays(20) }));

            // Jan1 itself is returned, so the start bound is inclusive, and the rows come oldest
            // first.
            Assert.Equal(new[] { Jan1, Jan1.AddDays(5) }, rows.Select(x => x.MessageDate));
        }

        [Fact]
        public void Operations_OfInspectorateWithSums_AndOfOtherInspectorates()
        {
            var bll = new OperationBLL(Main, uow);
            // later has 100.5 - 40 = 60.5 still to pay and earlier has 0, so RestWeb sums to 60.5.
            var later = new Operation { OperationDate = Jan1.AddDays(1), Price = 100.5m, Paid = 40, Inspectorate_Id = 1 };
            var earlier = new Operation { OperationDate = Jan1, Price = 50, Paid = 50, Inspectorate_Id = 1 };
            var other = new Operation { OperationDate = Jan1, Price = 10, Paid = 0, Inspectorate_Id = 2 };
            foreach (var operation in new[] { later, earlier, other })
            {
                bll.SaveItem(operation, ExecuteType.Create, null);
            }

            // Both listings are asked for inspectorate 1: own returns that inspectorate's two
            // operations, and others returns only the one of inspectorate 2.
            var own = new RegisterOperationViewBLL(Main, uow).GetAll(new RegisterQueryParam { Inspectorate_Id = 1 });
            var others = new RegisterOperationOtherInspectorateBLL(Main, uow).GetAll(new RegisterQueryParam { Inspectorate_Id = 1 });

            Assert.Equal(new[] { earlier.Id, later.Id }, Rows<OperationView>(own).Select(x => x.Id));
            Assert.Equal(60.5m, Rows<OperationView>(own)[1].RestWeb);
            // Price sums to 100.5 + 50 = 150.5 and Paid to 40 + 50 = 90; the operation of
            // inspectorate 2 is not counted.
            Assert.Equal(new object[] { 150.5m, 60.5m, 90m }, new[] { "Price", "RestWeb", "Paid" }.Select(x => own.Sums[x]));
            Assert.Equal(other.Id, Rows<OperationView>(others).Single().Id);
        }

        [Fact]
        public void Taxi_ActiveByDefault_NewestEndFirst_TwoDateModes_WrongParam_AndGetAsGiven()
        {
            var first = new Taxi { DateCertificate = Jan1.AddHours(10), EndDateCertificate = Jan1.AddYears(1), Inspectorate_Id = 1 };
            var second = new Taxi { DateCertificate = Jan1.AddDays(9), EndDateCertificate = Jan1.AddYears(2), Inspectorate_Id = 1 };
            var archived = new Taxi { DateCertificate = Jan1, EndDateCertificate = Jan1.AddYears(3), IsArchive = true, Inspectorate_Id = 1 };
            Add(first, second, archived);
            var bll = new TaxiBLL(Main, uow);
            Func<TaxiQueryParam, long[]> ids = param => Rows<TaxiView>(bll.GetAll(param)).Select(x => x.Id).ToArray();

            // By default only non-archived taxis are listed, latest certificate end first; second
            // ends a year later than first.
            Assert.Equal(new[] { second.Id, first.Id }, ids(new TaxiQueryParam()));
            // With IsFromView false, DateCertificate Jan1 matches first, issued 10 hours after
            // Jan1, and not second, issued nine days later.
            Assert.Equal(new[] { first.Id }, ids(new TaxiQueryParam { IsFromView = false, DateCertificate = Jan1 }));
            // Even with StartDate later than EndDate, first is the row returned.
            Assert.Equal(new[] { first.Id }, ids(new TaxiQueryParam { StartDate = Jan1.AddHours(12), EndDate = Jan1 }));
            Assert.Equal(new[] { archived.Id }, ids(new TaxiQueryParam { IsArchive = true }));
            // A null param throws a plain Exception with this message.
            Assert.Equal("param не является типом TaxiQueryParam.", Assert.Throws<Exception>(() => bll.GetAll(null)).Message);
            var inspectorate = new Inspectorate { Id = 1 };
            // Get with a start 12 hours after Jan1 and an end ten days after Jan1 keeps second,
            // issued on day 9, and drops first, issued at hour 10.
            Assert.Equal(new[] { second.Id }, bll.Get(inspectorate, Jan1.AddHours(12), Jan1.AddDays(10)).Select(x => x.Id));
        }

        [Fact]
        public void GEPSTemplateParams_ListedAndByTemplate()
        {
            // Template 1's params are stored Fio and then Date, with template 2's param between
            // them.
            Add(new GEPSTemplateParam { Template_Id = 1, ParamName = "Fio" }, new GEPSTemplateParam { Template_Id = 2, ParamName = "Sum" }, new GEPSTemplateParam { Template_Id = 1, ParamName = "Date" });
            var bll = new GEPSTemplateParamBLL(Main, uow);

            Assert.Equal(3, bll.GetAll(new BaseQueryParam()).Total);
            // GetParams returns only template 1's params, in the order they were stored, and an
            // unknown template gives an empty list.
            Assert.Equal(new[] { "Fio", "Date" }, bll.GetParams(1).Select(x => x.ParamName));
            Assert.Empty(bll.GetParams(99));
        }
    }
}
