/*
 * Creates the dbo.PenztargepTorzsek table, where each row belongs to one dbo.Cegek row through
 * CegId, and raises the Verzio value from 2 to 3. Down undoes this in the opposite order: foreign
 * key, then index, then table, then the version goes back to 2, the value the previous migration's
 * Up writes.
 */
namespace Konverter.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PenztargepTorzstablahozzaadasa : DbMigration
    {
        public override void Up()
        {
            // Id is the identity primary key and every other column is a required string: CegId up
            // to 9 characters, Dolgozo 1, Sorrend 3 and the rest 8. With cascadeDelete, deleting a
            // company row also deletes its rows here, and the index on CegId serves lookups by
            // company.
            CreateTable(
                "dbo.PenztargepTorzsek",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CegId = c.String(nullable: false, maxLength: 9),
                        Dolgozo = c.String(nullable: false, maxLength: 1),
                        DocSorszam = c.String(nullable: false, maxLength: 8),
                        ErrolSzamla1 = c.String(nullable: false, maxLength: 8),
                        ErrolSzamla2 = c.String(nullable: false, maxLength: 8),
                        ErrolSzamla3 = c.String(nullable: false, maxLength: 8),
                        ErrolSzamla4 = c.String(nullable: false, maxLength: 8),
                        ErrolSzamla5 = c.String(nullable: false, maxLength: 8),
                        IDX = c.String(nullable: false, maxLength: 8),
                        KiemeltEv = c.String(nullable: false, maxLength: 8),
                        LastStat = c.String(nullable: false, maxLength: 8),
                        Line = c.String(nullable: false, maxLength: 8),
                        NextStat = c.String(nullable: false, maxLength: 8),
                        Penztargep = c.String(nullable: false, maxLength: 8),
                        Pn1Csj10 = c.String(nullable: false, maxLength: 8),
                        Pn1Csj12 = c.String(nullable: false, maxLength: 8),
                        Pn1Csj20 = c.String(nullable: false, maxLength: 8),
                        Pn1Csj45 = c.String(nullable: false, maxLength: 8),
                        Pn1Csj55 = c.String(nullable: false, maxLength: 8),
                        Pn1Csj85 = c.String(nullable: false, maxLength: 8),
                        Pn1Forg = c.String(nullable: false, maxLength: 8),
                        Pn1Teny = c.String(nullable: false, maxLength: 8),
                        Pn2Csj10 = c.String(nullable: false, maxLength: 8),
                        Pn2Csj12 = c.String(nullable: false, maxLength: 8),
                        Pn2Csj20 = c.String(nullable: false, maxLength: 8),
                        Pn2Csj45 = c.String(nullable: false, maxLength: 8),
                        Pn2Csj55 = c.String(nullable: false, maxLength: 8),
                        Pn2Csj85 = c.String(nullable: false, maxLength: 8),
                        Pn2Forg = c.String(nullable: false, maxLength: 8),
                        Pn2Teny = c.String(nullable: false, maxLength: 8),
                        Sorrend = c.String(nullable: false, maxLength: 3),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Cegek", t => t.CegId, cascadeDelete: true)
                .Index(t => t.CegId);
            
            // Sets every row of Verzio to 3; because this migration's Down writes 2, stepping up
            // and down keeps the value matched to the last applied migration.
            Sql("UPDATE Verzio SET Verzio = 3");
        }
        
        public override void Down()
        {
            // Removes the constraint, then the CegId index, then the table, the reverse of the
            // order in which Up built them.
            DropForeignKey("dbo.PenztargepTorzsek", "CegId", "dbo.Cegek");
            DropIndex("dbo.PenztargepTorzsek", new[] { "CegId" });
            DropTable("dbo.PenztargepTorzsek");
            Sql("UPDATE Verzio SET Verzio = 2");
        }
    }
}
