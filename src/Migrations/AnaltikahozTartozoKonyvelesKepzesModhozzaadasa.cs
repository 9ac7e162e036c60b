/*
 * Adds an integer AnaltikahozTartozoKonyvelesKepzesMod column to dbo.Cegek on Up and drops it on
 * Down.
 */
using System.Data.Entity.Migrations;

namespace Konverter.Migrations
{
    public partial class AnaltikahozTartozoKonyvelesKepzesModhozzaadasa : DbMigration
    {
        public override void Up()
        {
			// Existing rows get 0, because the column is non-nullable.
			AddColumn("dbo.Cegek", "AnaltikahozTartozoKonyvelesKepzesMod", c => c.Int(nullable: false, defaultValue: 0));
        }
        
        public override void Down()
        {
			DropColumn("dbo.Cegek", "AnaltikahozTartozoKonyvelesKepzesMod");
        }
    }
}
