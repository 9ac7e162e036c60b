/*
 * Extends dbo.Cegek with nine nullable address text columns, each with its own maximum length, and
 * sets Verzio to 4; Down drops the same columns and sets Verzio back to 3, so a down-then-up run
 * restores the same schema and value.
 */
using System.Data.Entity.Migrations;

namespace Konverter.Migrations
{
    public partial class CimAdatokHozzadasa : DbMigration
    {
        public override void Up()
        {
			AddColumn("dbo.Cegek", "Iranyitoszam", c => c.String(maxLength: 8));
            AddColumn("dbo.Cegek", "Telepules", c => c.String(maxLength: 25));
            AddColumn("dbo.Cegek", "KozteruletNeve", c => c.String(maxLength: 25));
            AddColumn("dbo.Cegek", "KozteruletJellege", c => c.String(maxLength: 15));
            AddColumn("dbo.Cegek", "Hazszam", c => c.String(maxLength: 8));
            AddColumn("dbo.Cegek", "Epulet", c => c.String(maxLength: 5));
            AddColumn("dbo.Cegek", "Lepcsohaz", c => c.String(maxLength: 5));
            AddColumn("dbo.Cegek", "Emelet", c => c.String(maxLength: 5));
            AddColumn("dbo.Cegek", "Ajto", c => c.String(maxLength: 5));
			// With no WHERE clause this sets Verzio on every row of the Verzio table, after all
			// nine columns are added.
			Sql("UPDATE Verzio SET Verzio = 4");
        }
        
        public override void Down()
        {
			// Drops run in the reverse of Up's add order, from Ajto back to Iranyitoszam,
			// discarding stored address data.
			DropColumn("dbo.Cegek", "Ajto");
            DropColumn("dbo.Cegek", "Emelet");
            DropColumn("dbo.Cegek", "Lepcsohaz");
            DropColumn("dbo.Cegek", "Epulet");
            DropColumn("dbo.Cegek", "Hazszam");
            DropColumn("dbo.Cegek", "KozteruletJellege");
            DropColumn("dbo.Cegek", "KozteruletNeve");
            DropColumn("dbo.Cegek", "Telepules");
            DropColumn("dbo.Cegek", "Iranyitoszam");
			Sql("UPDATE Verzio SET Verzio = 3");
        }
    }
}
