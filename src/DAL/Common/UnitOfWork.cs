/*
 * Builds the EF Core context on SQLite and the unit of work that owns it. Each UnitOfWork opens a
 * new DaldeNiaContext, sets lazy loading and makes sure the schema exists before any DAO uses it.
 * The model maps the stored entities as tables and maps four view types onto SQL queries over
 * those tables.
 */
using System;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Domain.Operation.Views;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using Microsoft.EntityFrameworkCore;

namespace IS.DaldeNia.DAL.Common
{
    /// <summary>
    /// The unit of work on the SQLite database named by DALDENIA_DB; the schema is made from the
    /// model on first use.
    /// </summary>
    public class UnitOfWork : UnitOfWorkBase
    {
        public UnitOfWork(bool lazyLoadingEnabled) : base(new DaldeNiaContext())
        {
            Context.ChangeTracker.LazyLoadingEnabled = lazyLoadingEnabled;
            // EnsureCreated builds the tables from the model only when the database is missing; an
            // existing database with tables is left unchanged, so later model changes need a new
            // database.
            Context.Database.EnsureCreated();
        }
    }

    /// <summary>
    /// The tables, and the views read over them.
    /// </summary>
    public class DaldeNiaContext : DbContext
    {
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // The environment variable is used when set; otherwise the file daldenia.db in the
            // working directory is used.
            optionsBuilder.UseSqlite(Environment.GetEnvironmentVariable("DALDENIA_DB") ?? "Data Source=daldenia.db");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Each listed type becomes a table named after its class. A stored type that is
            // missing from this list is not in the model.
            foreach (var type in new[] { typeof(Platform.Core.Data.Operation), typeof(EcisExport), typeof(GEPSTemplate), typeof(GEPSTemplateParam),
                typeof(PercentDiscountType), typeof(SubmittedDocumentType), typeof(SmsMessage), typeof(Person), typeof(Option),
                typeof(OperationSpecialDocument), typeof(Core.Data.Taxi), typeof(GEPSMessageView), typeof(CarView) })
            {
                modelBuilder.Entity(type);
            }
            // The column names in the query must match OperationView's properties.
            modelBuilder.Entity<OperationView>().ToSqlQuery(
                "SELECT Id, OperationDate, Price, Price - Paid AS RestWeb, Paid, Inspectorate_Id FROM Operation");
            // LEFT JOIN keeps operations that have no export, with null Inspector_Id and FileName.
            // An operation with several export rows appears once per row.
            modelBuilder.Entity<EcisExportOperationView>().ToSqlQuery(
                "SELECT o.Id, o.OperationType_Id, o.OperationDate, e.Inspector_Id, e.FileName FROM Operation o LEFT JOIN EcisExport e ON e.Operation_Id = o.Id");
            // SELECT * relies on Taxi and TaxiView having the same columns.
            modelBuilder.Entity<TaxiView>().ToSqlQuery("SELECT * FROM Taxi");
            modelBuilder.Entity<PersonView>().ToSqlQuery("SELECT * FROM Person");
        }
    }
}
