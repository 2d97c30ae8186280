/*
 * Stores two GEPS templates and then prints every stored template as Id, mnemonic and text
 * separated by tabs. The write and the read each run in their own unit of work.
 */
using System;
using System.Collections.Generic;
using IS.DaldeNia.BLL;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

// Saves two message templates as a user of the main inspectorate, then lists them from the database.
var rights = new List<UserRights> { new UserRights { Inspectorate = new Inspectorate { Id = 1, IsMain = true } } };
// False turns lazy loading off; the constructor also creates the SQLite schema when the database
// has none, so the first run needs no setup.
using (var uow = new UnitOfWork(false))
{
    var bll = new GEPSTemplateBLL(rights, uow);
    // Null is passed for the extra request parameters, and the Id is left at zero for the database
    // to assign.
    bll.SaveItem(new GEPSTemplate { Mnemonic = "VISIT", TemplateText = "Ждём вас на осмотр." }, ExecuteType.Create, null);
    bll.SaveItem(new GEPSTemplate { Mnemonic = "FINE", TemplateText = "Назначен штраф." }, ExecuteType.Create, null);
}
// A new unit of work opens a new context, so the rows are read from the database and not from
// entities the first context tracked.
using (var uow = new UnitOfWork(false))
{
    foreach (GEPSTemplate template in new GEPSTemplateBLL(rights, uow).GetAll(new BaseQueryParam()).Rows)
    {
        Console.WriteLine($"{template.Id}\t{template.Mnemonic}\t{template.TemplateText}");
    }
}
