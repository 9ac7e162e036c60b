/*
 * Holds two user-scoped switches, both true by default, which are read and written through the
 * ApplicationSettingsBase indexer keyed by property name; one shared, synchronized Default
 * instance serves the whole program.
 */
using System.Configuration;

namespace Konverter.Properties
{
    /// <summary>
    /// A felhasználó beállításai; a Beállítások ablak menti őket, és a következő indításkor is érvényesek.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FrissitesEllenorzese
        {
            // The indexer key must match the property name, which nameof guarantees, and the
            // stored value comes back boxed, so it is unboxed to bool.
            get { return (bool)this[nameof(FrissitesEllenorzese)]; }
            set { this[nameof(FrissitesEllenorzese)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ValtozasokMegjelenitese
        {
            get { return (bool)this[nameof(ValtozasokMegjelenitese)]; }
            set { this[nameof(ValtozasokMegjelenitese)] = value; }
        }
    }
}
