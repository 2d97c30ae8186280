using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using Microsoft.Data.Sqlite;
using Xunit;

// Units of work read DALDENIA_DB, which each test sets to its own file: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IS.DaldeNia.Tests
{
    /// <summary>
    /// A test on its own temporary SQLite file, with a unit of work on it.
    /// </summary>
    public abstract class DbTest : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        protected readonly UnitOfWork uow;
        protected static readonly List<UserRights> Main = Rights(true);
        protected static readonly List<UserRights> Branch = Rights(false);

        protected DbTest()
        {
            Environment.SetEnvironmentVariable("DALDENIA_DB", "Data Source=" + path);
            uow = new UnitOfWork(false);
        }

        private static List<UserRights> Rights(bool isMain)
        {
            return new List<UserRights> { new UserRights { Inspectorate = new Inspectorate { Id = isMain ? 1 : 2, IsMain = isMain } } };
        }

        /// <summary>
        /// Stores rows that no job of the library writes.
        /// </summary>
        protected void Add(params object[] rows)
        {
            uow.Context.AddRange(rows);
            uow.SaveChanges();
        }

        protected static List<T> Rows<T>(GetAllResult result)
        {
            return result.Rows.Cast<T>().ToList();
        }

        public void Dispose()
        {
            uow.Dispose();
            SqliteConnection.ClearAllPools();
            File.Delete(path);
        }
    }
}
