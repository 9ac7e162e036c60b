/*
 * Adds a nullable Gyujto text column of up to 8 characters to dbo.PenztargepTorzsek on Up, and
 * removes it on Down.
 */
using System.Data.Entity.Migrations;

namespace Konverter.Migrations
{
    public partial class PenztargepGyujtohozzaadasa : DbMigration
    {
        public override void Up()
        {
			AddColumn("dbo.PenztargepTorzsek", "Gyujto", c => c.String(maxLength: 8));
        }
        
        public override void Down()
        {
			// Any values stored in Gyujto are lost here.
			DropColumn("dbo.PenztargepTorzsek", "Gyujto");
        }
    }
}
