/*
 * Command codes sent as the second byte of each packet; CommandGetLogFrame replies also carry an
 * even-position CRC.
 */
namespace TCSConfigurator.Logic.Communication
{
    public enum CommandType
    {
        CommandNone = 0,
        CommandGetLogFrame = 8,
        CommandReadMemory = 2,
        CommandWriteMemory = 3,
        CommandHello = 4,
        CommandInitializeSettings = 5,
        CommandGetVersion = 6,
        CommandReset = 7,
        CommandError = 255
    };
}
