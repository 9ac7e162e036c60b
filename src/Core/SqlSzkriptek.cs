using System.Collections.Generic;

namespace Konverter.Core
{
    /// <summary>
    /// Each list holds the statements that raise the database to one schema version, run in the
    /// order given.
    /// </summary>
    public class SqlSzkriptek
    {
        /// <summary>
        /// The version number is set before the foreign key is added; the statements run in one
        /// transaction, so a failure on that last statement also undoes the version change.
        /// </summary>
        public static List<string> V2 = new List<string>
        {
            @"CREATE TABLE [KimenoCaldarelAdatok] (
            [Id] [int] NOT NULL IDENTITY,
            [SzamlaSorszam] [nvarchar](50),
            [PartnerAdoszam] [nvarchar](11),
            [Partnernev] [nvarchar](512),
            [TeljesitesDatuma] [datetime],
            [KibocsatasDatuma] [datetime] NOT NULL,
            [BruttoVegosszeg] [decimal](18, 2) NOT NULL,
            [Devizanem] [nvarchar](3),
            [Xml] [image],
            [XmlVerzio] [int] NOT NULL,
            [Allapot] [int] NOT NULL,
            [MuveletTipus] [int] NOT NULL,
            [CaldarelSzamlaTipus] [int] NOT NULL,
            [FizetiMod] [int],
            [TranzakcioAzonosito] [nvarchar](30),
            [CegId] [nvarchar](3) NOT NULL,
            CONSTRAINT [PK_dbo.KimenoCaldarelAdatok] PRIMARY KEY ([Id])
            );",
            "CREATE INDEX [IX_CegId_SzamlaSorszam] ON [KimenoCaldarelAdatok]([CegId], [SzamlaSorszam]);",
            "UPDATE Verzio SET Verzio = 2;",
            "ALTER TABLE [KimenoCaldarelAdatok] ADD CONSTRAINT [FK_dbo.KimenoCaldarelAdatok_dbo.Cegek_CegId] FOREIGN KEY ([CegId]) REFERENCES [Cegek] ([ID]) ON DELETE CASCADE;"
        };
    }
}
