using System.Text;

namespace Telrofen
{
  /// <summary>
  /// The calibrator commands that MainForm sends through its own port. The binary frames are
  /// 55 55 addr len payload crc AA AA, crc being the XOR of the bytes from index 2 to the payload's
  /// end; MainTimer_Tick patches copies of them and recomputes the crc (third byte from the end).
  /// </summary>
  internal static class Command
  {
    public static readonly byte[] Hello = { 0x55, 0x55, 0x01, 0x03, 0x10, 0x01, 0x00, 0x13, 0xAA, 0xAA };

    public static readonly byte[] GetPress = { 0x55, 0x55, 0x01, 0x03, 0x30, 0x06, 0x01, 0x35, 0xAA, 0xAA };

    /// <summary>
    /// Byte 5 selects the signal mode: 0x15 mA, 0x16 V, 0x17 switch.
    /// </summary>
    public static readonly byte[] GetPressSig = { 0x55, 0x55, 0x01, 0x03, 0x30, 0x17, 0x01, 0x24, 0xAA, 0xAA };

    public static readonly byte[] GetPressNew = Encoding.ASCII.GetBytes("A?\n");

    public static readonly byte[] GetUnitsNew = Encoding.ASCII.GetBytes("UNITS?\n");

    public static readonly byte[] GetPressMC110 = Encoding.ASCII.GetBytes("PRESSANDELECTRIC");

    /// <summary>
    /// Asks the list of the memory files (30 18).
    /// </summary>
    public static readonly byte[] GetFiles = { 0x55, 0x55, 0x01, 0x03, 0x30, 0x18, 0x01, 0x2B, 0xAA, 0xAA };

    /// <summary>
    /// Asks the records (30 19) of the file whose number goes into byte 7.
    /// </summary>
    public static readonly byte[] GetData = { 0x55, 0x55, 0x01, 0x04, 0x30, 0x19, 0x01, 0x00, 0x2D, 0xAA, 0xAA };

    /// <summary>
    /// Bytes 11-13 hold the file number as three digits; "000" asks the list of the files.
    /// </summary>
    public static readonly byte[] GetFilesMC100 = Encoding.ASCII.GetBytes("MEMORY:FILE000\n");
  }
}
