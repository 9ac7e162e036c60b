namespace Konverter.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class CegAfaaranyositasBeSzlaXmlTranzakcioAzonositoBeSzlaXmlSzamlaMuveletBeSzlaXmlSzamlatipusBeSzlaXmlFizetesModoszlopokhozzaadasa : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CegAfaaranyositasBeSzlaXmlTranzakcioAzonositoBeSzlaXmlSzamlaMuveletBeSzlaXmlSzamlatipusBeSzlaXmlFizetesModoszlopokhozzaadasa));
        
        string IMigrationMetadata.Id
        {
            get { return "202103040933098_Ceg.Afaaranyositas, BeSzlaXml.TranzakcioAzonosito, BeSzlaXml.SzamlaMuvelet, BeSzlaXml.Szamlatipus, BeSzlaXml.FizetesMod oszlopok hozzaadasa"; }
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
