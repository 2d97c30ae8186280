/*
 * Tests of dictionary BLLs on DbTest's own SQLite file: GEPS templates and their params, percent
 * discounts, operations, and plate-number subtypes of operation special documents. Most tests
 * change data through a BLL on the shared uow and then read it back through a BLL on a new
 * UnitOfWork. That way the asserts see what was saved, not what the first context still tracks.
 * Rows that no BLL writes are stored directly with Add.
 */
using System;
using System.Linq;
using IS.DaldeNia.BLL;
using IS.DaldeNia.BLL.Operation;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Consts;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.DaldeNia.Tests
{
    public class DictionaryTests : DbTest
    {
        [Fact]
        public void GEPSTemplates_ListedByMnemonic_ReadWithParamString_EditedAndDeleted()
        {
            var bll = new GEPSTemplateBLL(Main, uow);
            var visit = bll.SaveItem(new GEPSTemplate { Mnemonic = "VISIT", TemplateText = "T" }, ExecuteType.Create, null).Item;
            var fine = bll.SaveItem(new GEPSTemplate { Mnemonic = "FINE", TemplateText = "T" }, ExecuteType.Create, null).Item;
            // The params are stored Fio first and then Date, and the expected ParamString lists
            // them in that same order.
            Add(new GEPSTemplateParam { Template_Id = visit.Id, ParamName = "Fio" }, new GEPSTemplateParam { Template_Id = visit.Id, ParamName = "Date" });

            // With no sorts given, the templates come back ordered by Mnemonic, so FINE comes
            // before VISIT even though it was created second.
            Assert.Equal(new[] { "FINE", "VISIT" }, Rows<GEPSTemplate>(bll.GetAll(new BaseQueryParam())).Select(x => x.Mnemonic));
            Assert.Equal("[Fio], [Date]", bll.GetItem(new GEPSTemplate { Id = visit.Id }, ExecuteType.View).ParamString);
            Assert.Equal("[Fio], [Date]", bll.GetItem(new GEPSTemplate { Id = visit.Id }, ExecuteType.Edit).ParamString);
            // A template without params gives an empty ParamString, not null.
            Assert.Equal("", bll.GetItem(new GEPSTemplate { Id = fine.Id }, ExecuteType.View).ParamString);
            // The new text uses only the markers [Fio] and [Date], which both exist as params, so
            // preparation succeeds.
            Assert.True(bll.SaveItem(new GEPSTemplate { Id = visit.Id, Mnemonic = "VISIT", TemplateText = "[Fio], ждём вас [Date]" }, ExecuteType.Edit, null).IsSuccessPrepare);
            bll.Delete(fine.Id);

            // A fresh unit of work reads from the database, so the single row proves both that the
            // edit was saved and that FINE was deleted.
            var stored = Rows<GEPSTemplate>(new GEPSTemplateBLL(Main, new UnitOfWork(false)).GetAll(new BaseQueryParam())).Single();
            Assert.Equal("[Fio], ждём вас [Date]", stored.TemplateText);
        }

        [Fact]
        public void GEPSTemplateText_WithUnknownMarkerOrStrayBracket_IsRefused()
        {
            var bll = new GEPSTemplateBLL(Main, uow);
            var id = bll.SaveItem(new GEPSTemplate { Mnemonic = "M", TemplateText = "T" }, ExecuteType.Create, null).Item.Id;
            Add(new GEPSTemplateParam { Template_Id = id, ParamName = "Fio" });

            // The first text has [fio], which differs in case from the param Fio; the second has a
            // ] with no opening bracket.
            foreach (var text in new[] { "[Fio] [fio]", "[Fio] 5]" })
            {
                var result = bll.SaveItem(new GEPSTemplate { Id = id, Mnemonic = "M", TemplateText = text }, ExecuteType.Edit, null);
                Assert.False(result.IsSuccessPrepare);
                // The expected message ends with the text from index 5 on, that is with the
                // leading known marker removed: for "[Fio] 5]" it shows " 5]".
                Assert.Equal("В тексте указаны некорректные параметры. Текст после замены параметров:" + Environment.NewLine + text.Substring(5), Assert.Single(result.Errors));
            }
            // A fresh context still reads T, so a refused edit stores nothing.
            Assert.Equal("T", new GEPSTemplateBLL(Main, new UnitOfWork(false)).GetById(id).TemplateText);
        }

        [Fact]
        public void PercentDiscounts_ListedByOperationTypeName_EditedDeleted_AndFoundByBothKeys()
        {
            // Type 1 is named Zeta and type 2 Alpha, so sorting by name reverses their id order.
            Add(new OperationType { Id = 1, Name = "Zeta" }, new OperationType { Id = 2, Name = "Alpha" });
            var bll = new PercentDiscountTypeBLL(Main, uow);
            var zeta = new PercentDiscountType { OperationType_Id = 1, TypeOperation = 7, Percent = "10" };
            var alpha = new PercentDiscountType { OperationType_Id = 2, TypeOperation = 7, Percent = "20" };
            var other = new PercentDiscountType { OperationType_Id = 2, TypeOperation = 8, Percent = "30" };
            foreach (var item in new[] { zeta, alpha, other })
            {
                bll.SaveItem(item, ExecuteType.Create, null);
            }
            // Only alpha's percent changes, from 20 to 25, before other is deleted.
            bll.SaveItem(new PercentDiscountType { Id = alpha.Id, OperationType_Id = 2, TypeOperation = 7, Percent = "25" }, ExecuteType.Edit, null);
            bll.Delete(other.Id);

            // The default order follows the operation type name, so Alpha's row comes before
            // Zeta's.
            Assert.Equal(new[] { alpha.Id, zeta.Id }, Rows<PercentDiscountType>(bll.GetAll(new BaseQueryParam())).Select(x => x.Id));
            // With 7 and 2 only alpha matches, since other was deleted; swapping the arguments to
            // 2 and 7 matches nothing.
            Assert.Equal(new[] { "25" }, bll.GetDiscountByOperation(7, 2));
            Assert.Empty(bll.GetDiscountByOperation(2, 7));
        }

        [Fact]
        public void Operations_CreatedReadEditedDeleted_ThroughBothConstructors()
        {
            var bll = new OperationBLL(Main, uow);
            var id = bll.SaveItem(new Operation { OperationDate = DateTime.Today, Price = 10 }, ExecuteType.Create, null).Item.Id;
            // This BLL gets its own unit of work plus an inspector and an inspectorate, both tied
            // to id 1.
            var withInspector = new OperationBLL(Main, new UnitOfWork(false), new Inspector { Inspectorate_Id = 1 }, new Inspectorate { Id = 1 });

            withInspector.SaveItem(new Operation { Id = id, OperationDate = DateTime.Today, Price = 20 }, ExecuteType.Edit, null);
            // Each check reads through a new unit of work, so it sees the saved price and then the
            // deletion.
            Assert.Equal(20, new OperationBLL(Main, new UnitOfWork(false)).GetById(id).Price);
            withInspector.Delete(id);
            Assert.Null(new OperationBLL(Main, new UnitOfWork(false)).GetById(id));
        }

        /// <summary>
        /// Builds a document link whose block always has an InternalSubtype; a null subtype leaves
        /// the block's Subtype null.
        /// </summary>
        private static OperationSpecialDocument Document(long operation_Id, long type_Id, string subtype, string internalSubtype)
        {
            var block = new SpecialDocumentBlock
            {
                Subtype = subtype == null ? null : new SpecialDocumentSubtype { SubtypeType = subtype },
                InternalSubtype = new SpecialDocumentSubtype { SubtypeType = internalSubtype }
            };
            return new OperationSpecialDocument { Operation_Id = operation_Id, SpecialDocumentType_Id = type_Id, SpecialDocument = new SpecialDocument { SpecialDocumentBlock = block } };
        }

        [Fact]
        public void PlateNumberSubtype_OfOperation_SubtypeWinsOverInternal()
        {
            // Operation 2 has a plate-number document and a type 9 document, and Sub is expected
            // even though Internal is also set.
            Add(Document(2, PlatformSpecialDocumentTypeConsts.Grz, "Sub", "Internal"), Document(2, 9, "Other", "Other"));

            Assert.Equal("Sub", new OperationSpecialDocumentBLL(Main, new UnitOfWork(false)).GetSubtypeGRZByOperation(2, 1));
        }

        [Fact]
        public void PlateNumberSubtype_FallsBackToParent_UsesInternalSubtype_OrIsNull()
        {
            Add(Document(1, PlatformSpecialDocumentTypeConsts.Grz, null, "Internal"), Document(4, 9, "Other", "Other"));
            var bll = new OperationSpecialDocumentBLL(Main, new UnitOfWork(false));

            // No document is stored for operation 3, yet with 1 as the second argument the result
            // comes from operation 1's document, whose Subtype is null.
            Assert.Equal("Internal", bll.GetSubtypeGRZByOperation(3, 1));
            // Operation 4 has only a type 9 document and no second argument is given, so the
            // result is null.
            Assert.Null(bll.GetSubtypeGRZByOperation(4, null));
        }
    }
}
