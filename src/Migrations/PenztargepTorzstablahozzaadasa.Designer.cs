namespace Konverter.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class PenztargepTorzstablahozzaadasa : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PenztargepTorzstablahozzaadasa));
        
        string IMigrationMetadata.Id
        {
            get { return "202108301352205_PenztargepTorzs tabla hozzaadasa"; }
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
