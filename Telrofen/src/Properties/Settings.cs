/*
 * Keeps four per-user string settings, the database folder, serial port name, baud rate and report
 * header, through the ApplicationSettingsBase property store, so values survive between runs once
 * saved. Each property reads and writes the store entry named after itself.
 */
using System.Configuration;

namespace Telrofen.Properties
{
  /// <summary>
  /// The user settings kept by "Сохранить настройки" on the settings tab.
  /// </summary>
  internal sealed class Settings : ApplicationSettingsBase
  {
    /// <summary>
    /// One shared instance, wrapped by Synchronized so that access from more than one thread goes
    /// through a lock.
    /// </summary>
    public static Settings Default { get; } = (Settings) Synchronized(new Settings());

    [UserScopedSetting]
    [DefaultSettingValue("")]
    public string DBPath
    {
      get { return (string) this[nameof(DBPath)]; }
      set { this[nameof(DBPath)] = value; }
    }

    [UserScopedSetting]
    [DefaultSettingValue("")]
    public string PortName
    {
      get { return (string) this[nameof(PortName)]; }
      set { this[nameof(PortName)] = value; }
    }

    /// <summary>
    /// The baud rate is held as text, not a number, so readers must parse it; a user who has never
    /// saved gets "9600".
    /// </summary>
    [UserScopedSetting]
    [DefaultSettingValue("9600")]
    public string BaudRate
    {
      get { return (string) this[nameof(BaudRate)]; }
      set { this[nameof(BaudRate)] = value; }
    }

    [UserScopedSetting]
    [DefaultSettingValue("")]
    public string ReportHeader
    {
      get { return (string) this[nameof(ReportHeader)]; }
      set { this[nameof(ReportHeader)] = value; }
    }
  }
}
