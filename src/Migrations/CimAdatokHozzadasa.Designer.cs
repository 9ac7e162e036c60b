namespace Konverter.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class CimAdatokHozzadasa : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CimAdatokHozzadasa));
        
        string IMigrationMetadata.Id
        {
            get { return "202109221159130_CimAdatokHozzadasa"; }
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
