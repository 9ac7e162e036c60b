namespace Konverter.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class AnaltikahozTartozoKonyvelesKepzesModhozzaadasa : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AnaltikahozTartozoKonyvelesKepzesModhozzaadasa));
        
        string IMigrationMetadata.Id
        {
            get { return "202109231308325_AnaltikahozTartozoKonyvelesKepzesMod hozzaadasa"; }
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
