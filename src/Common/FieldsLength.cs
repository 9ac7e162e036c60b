/*
 * Holds the VSZNEV field length limits: 120 for the Wujegyke variant and 50 for Ujegyke.
 */
using Konverter.Entities;

namespace Konverter.Common
{
    public class FieldsLength
    {
        public static int VSZNEV_FIELD_LENGTH_IN_WUJEGYKE { get; } = 120;
        public static int VSZNEV_FIELD_LENGTH_IN_UJEGYKE { get; } = 50;
    }
}
