/*
 * Writes booleans as the Hungarian words igen and nem; any other value, and all reading, fall back
 * to CsvHelper's BooleanConverter unchanged.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;

namespace Konverter.Core.CsvClassMaps
{
    public class YesNoConverter : BooleanConverter
    {
        public override string ConvertToString(object value, IWriterRow row, MemberMapData memberMapData)
        {
            if (value is bool boolean)
            {
                return boolean ? "igen" : "nem";
            }

            return base.ConvertToString(value, row, memberMapData);
        }
    }
}
