/*
 * Adds one non-null boolean column to dbo.Cegek and four columns to dbo.BeSzlaXml, then records
 * version 2 in the Verzio table. Down drops the same columns in reverse order and sets the version
 * back to 1.
 */
namespace Konverter.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CegAfaaranyositasBeSzlaXmlTranzakcioAzonositoBeSzlaXmlSzamlaMuveletBeSzlaXmlSzamlatipusBeSzlaXmlFizetesModoszlopokhozzaadasa : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Cegek", "Afaaranyositas", c => c.Boolean(nullable: false));
            AddColumn("dbo.BeSzlaXml", "TranzakcioAzonosito", c => c.String(maxLength: 30));
            AddColumn("dbo.BeSzlaXml", "SzamlaMuvelet", c => c.Int(nullable: false));
            AddColumn("dbo.BeSzlaXml", "SzamlaTipus", c => c.Int(nullable: false));
            AddColumn("dbo.BeSzlaXml", "FizetesMod", c => c.Int(nullable: false));
            // The UPDATE has no WHERE clause, so every row of Verzio gets 2; the next migration's
            // Down writes this same 2 back.
            Sql("UPDATE Verzio SET Verzio = 2");
        }

        public override void Down()
        {
            DropColumn("dbo.BeSzlaXml", "FizetesMod");
            DropColumn("dbo.BeSzlaXml", "SzamlaTipus");
            DropColumn("dbo.BeSzlaXml", "SzamlaMuvelet");
            DropColumn("dbo.BeSzlaXml", "TranzakcioAzonosito");
            DropColumn("dbo.Cegek", "Afaaranyositas");
            Sql("UPDATE Verzio SET Verzio = 1");
        }
    }
}
