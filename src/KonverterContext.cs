using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using Konverter.Entities;
using Konverter.Caldarel;
using Konverter.Bank;
using Konverter.EntitasKonfiguraciok;

namespace Konverter
{
    /// <summary>
    /// Konverter alkalmazáshoz adatbáziskapcsolatot nyitunk meg.
    /// </summary>
    public class KonverterContext : DbContext
    {
        /// <summary>
        /// A jelen alkalmazásban az adatbázis egy file a felhasználó lokális gépén.
        /// </summary>
        static readonly string adatbazisFajlNev = System.IO.Path.Combine(Segedprogramok.GetApplicationDataStoreFolderPath(), "KonverterDb.sdf");
        
        /// <summary>
        /// Maximális adatbázisfájl méret (MB).
        /// </summary>
        public static readonly int AdatbazisfajlMaximalisMeret = 4000;

        /// <summary>
        /// Builds a SQL Server Compact connection string from the user-local file path and a size
        /// limit in MB, giving a limit of 4000 MB.
        /// </summary>
        public static string KapcsolatiKarakterlanc = $"Data Source={adatbazisFajlNev};Max Database Size={AdatbazisfajlMaximalisMeret}";
        
        /// <summary>
        /// Singleton példány létrehozása, akkor amikor szükéges egy konténer példány.
        /// </summary>
        static KonverterContext db;

        /// <summary>
        /// Alapértelmezett adatbázisnév használata
        /// </summary>
        public KonverterContext() : base("KonverterDb.sdf")
        {
        }

        /// <summary>
        /// Megadott kapcsolati karakterlánc használata
        /// </summary>
        public KonverterContext(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// Singleton minta szerinti adatbáziskészlet megnyitás.
        /// </summary>
        /// <returns></returns>
        public static KonverterContext GetDb()
        {
            // The shared instance is created on first request and reused until Reset disposes it.
            if (db == null)
            {
                // Uses the explicit local-file connection string rather than the parameterless
                // constructor's name.
                var ujAdatbazis = !System.IO.File.Exists(new System.Data.Common.DbConnectionStringBuilder { ConnectionString = KapcsolatiKarakterlanc }["Data Source"].ToString());
                db = new KonverterContext(KapcsolatiKarakterlanc);
                // Az új adatbázisfájl a programmal szállított sémából kapja a tábláit.
                if (ujAdatbazis)
                {
                    using (var sema = new System.IO.StreamReader(typeof(KonverterContext).Assembly.GetManifestResourceStream("Konverter.KonverterDb.sql")))
                    {
                        db.Database.ExecuteSqlCommand(sema.ReadToEnd());
                    }
                }
            }
            return db;
        }
              

        // Adatbázistáblák
        public DbSet<Ceg> Cegek { get; set; }

        public DbSet<AdatbazisVerzioszam> AdatbazisVerzioszam { get; set; }

        public DbSet<BankiFeltetel> BankiFeltetelek { get; set; }

        public DbSet<PenztargepTorzs> PenztargepTorzsek { get; set; }
        
        public DbSet<CaldarelAdat> CaldarelAdatok { get; set; }

        public DbSet<BejovoSzamlaCaldarelAdat> BejovoSzamlaCaldarelAdatok { get; set; }

        /// <summary>
        /// Táblák konfigurációjának beállítása.
        /// </summary>
        /// <param name="modelBuilder"></param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Nincs adatbázis-inicializálás
            Database.SetInitializer<KonverterContext>(null);

            // Táblák konfigurációja
            modelBuilder.Configurations.Add(new CegEntityTypeConfiguration());
            // Each table's mapping must be registered here. An entity whose configuration is left
            // out is mapped by convention only.
            modelBuilder.Configurations.Add(new DatabaseVersionNumberConfiguration());
            modelBuilder.Configurations.Add(new ConditionConfiguration());
            modelBuilder.Configurations.Add(new PenztargepTorzsEntityTypeConfiguration());
            modelBuilder.Configurations.Add(new CaldarelAdatEntityTypeConfiguration());
            modelBuilder.Configurations.Add(new BejovoSzamlaCaldarelAdatEntityTypeConfiguration());
        }

        /// <summary>
        /// Megsemmisíti a singleton példányt.
        /// </summary>
        public void Reset()
        {
            // Acts on the static shared instance, whichever instance calls it. The next GetDb call
            // opens a new context.
            if (db != null)
            {
                db.Dispose();
                db = null;
            }
        }

        /// <summary>
        /// SQL szkriptek futtatása egy tranzakcióban.
        /// </summary>
        /// <param name="scripts"></param>
        public void FuttatSqlSzkript(List<string> scripts)
        {
               // All scripts share one transaction, so the schema update is applied in full or not
               // at all.
               using (var dbContextTransaction = GetDb().Database.BeginTransaction())
                {
                    try
                    {
                        foreach (var script in scripts)
                        {
                            Database.ExecuteSqlCommand(script);
                            SaveChanges();
                        }
                        // Commits only after every script has run. An empty list commits an empty
                        // transaction.
                        dbContextTransaction.Commit();
                    }
                    catch (Exception e)
                    {
                        // Any script failure undoes the earlier scripts of this batch.
                        dbContextTransaction.Rollback();
                        // The original exception is kept as the inner exception for logging.
                        throw new Exception("Adatbázis frissítés hiba!", e);
                    }
                }
        }
    }
}
