/*
 * Maps invoice summary records to eight CSV columns with fixed headers, positions and date
 * formats, and provides a boolean converter that writes igen or nem.
 */
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using Konverter.Caldarel;
using System;

namespace Konverter.CsvClassMaps
{
    public class CaldarelAdatClassMap : ClassMap<ICaldarelAdat>
    {
        public CaldarelAdatClassMap()
        {
            // Index pins each column's position, so the columns follow 0 to 7 rather than the
            // order of the interface's members.
            Map(x => x.SzamlaSorszam).Name("Számla sorszám").Index(0);
            Map(x => x.PartnerAdoszam).Name("Partner adószám").Index(1);
            Map(x => x.Partnernev).Name("Parnternév").Index(2);
            // Dates use a four-digit year and two-digit month and day, separated by hyphens.
            Map(x => x.TeljesitesDatuma).Name("Teljesítés dátuma").TypeConverterOption.Format(@"yyyy-MM-dd").Index(3);
            Map(x => x.KibocsatasDatuma).Name("Kibocsátás dátuma").TypeConverterOption.Format(@"yyyy-MM-dd").Index(4);
            Map(x => x.BruttoVegosszeg).Name("Bruttó végösszeg").Index(5);
            Map(x => x.Devizanem).Name("Devizanem").Index(6);
            Map(x => x.XmlVerzio).Name("XML verzió").Index(7);
        }
    }
    public class IgenNemConverter : BooleanConverter
    {
        public override string ConvertToString(object value, CsvHelper.IWriterRow row, CsvHelper.Configuration.MemberMapData memberMapData)
        {
            // Anything other than a bool, such as null, falls back to the base BooleanConverter.
            if (value is bool b) {
                return b ? "igen" : "nem";
            }
            return base.ConvertToString(value, row, memberMapData);
        }
    }
}
