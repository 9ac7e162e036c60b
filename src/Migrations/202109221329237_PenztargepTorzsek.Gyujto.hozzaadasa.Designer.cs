namespace Konverter.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class PenztargepGyujtohozzaadasa : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PenztargepGyujtohozzaadasa));
        
        string IMigrationMetadata.Id
        {
            get { return "202109221329237_Penztargep.Gyujto hozzaadasa"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
