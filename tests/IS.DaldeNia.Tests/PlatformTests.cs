/*
 * Tests listing behaviour through SubmittedDocumentTypeBLL (default and caller-given sorting, and
 * paging) and change rights through GEPSTemplateBLL. A user who holds rights only on a non-main
 * inspectorate is refused every change but can still read.
 */
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.BLL;
using IS.DaldeNia.BLL.Operation;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.DaldeNia.Tests
{
    public class PlatformTests : DbTest
    {
        /// <summary>
        /// Returns the names in the order GetAll returns them.
        /// </summary>
        private List<string> Names(SubmittedDocumentTypeBLL bll, BaseQueryParam param)
        {
            return Rows<SubmittedDocumentType>(bll.GetAll(param)).Select(x => x.Name).ToList();
        }

        [Fact]
        public void SubmittedDocumentTypes_CRUD_DefaultSortWhenMissingOrEmpty_CallerSortAndPaging()
        {
            var bll = new SubmittedDocumentTypeBLL(Main, uow);
            foreach (var name in new[] { "B", "D", "C" })
            {
                Assert.True(bll.SaveItem(new SubmittedDocumentType { Name = name }, ExecuteType.Create, null).IsSuccessPrepare);
            }
            // The expected results fit a default order of Name descending. D, C, B puts D first,
            // so D is renamed A; then C is first and is deleted, which leaves B and A.
            var first = Rows<SubmittedDocumentType>(bll.GetAll(new BaseQueryParam())).First();
            bll.SaveItem(new SubmittedDocumentType { Id = first.Id, Name = "A" }, ExecuteType.Edit, null);
            bll.Delete(Rows<SubmittedDocumentType>(bll.GetAll(new BaseQueryParam())).First().Id);

            Assert.Equal(new[] { "B", "A" }, Names(bll, new BaseQueryParam()));
            // A sort with an empty field counts as no sort, so the default order stays.
            Assert.Equal(new[] { "B", "A" }, Names(bll, new BaseQueryParam { Sorts = new List<SortingValue> { new SortingValue("", OrderType.Asc) } }));
            Assert.Equal(new[] { "A", "B" }, Names(bll, new BaseQueryParam { Sorts = new List<SortingValue> { new SortingValue("Name", OrderType.Asc) } }));
            // Skip 1 and Take 1 over B, A return only A, while Total still counts both rows.
            var page = bll.GetAll(new BaseQueryParam { Skip = 1, Take = 1 });
            Assert.Equal(2, page.Total);
            Assert.Equal("A", Rows<SubmittedDocumentType>(page).Single().Name);
        }

        [Fact]
        public void Change_ByUserOutsideMainInspectorate_IsRefusedAndReadingIsOpen()
        {
            var id = new GEPSTemplateBLL(Main, uow).SaveItem(new GEPSTemplate { Mnemonic = "M", TemplateText = "T" }, ExecuteType.Create, null).Item.Id;
            // Branch's only right is on inspectorate 2, which is not main.
            var bll = new GEPSTemplateBLL(Branch, uow);

            var created = bll.SaveItem(new GEPSTemplate { Mnemonic = "N" }, ExecuteType.Create, null);
            var edited = bll.SaveItem(new GEPSTemplate { Id = id, Mnemonic = "X", TemplateText = "T" }, ExecuteType.Edit, null);
            var deleted = bll.Delete(id);

            // Create, edit and delete each return the same single error instead of throwing.
            Assert.All(new[] { created, edited, deleted }, x => Assert.Equal("Недостаточно прав для изменения записи.", Assert.Single(x.Errors)));
            // The Branch BLL can still list, and the stored template keeps mnemonic M.
            Assert.Equal("M", Rows<GEPSTemplate>(bll.GetAll(new BaseQueryParam())).Single().Mnemonic);
        }
    }
}
