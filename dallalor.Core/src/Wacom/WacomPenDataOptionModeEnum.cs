/*
 * Modes 0 to 3; TimeCountSequence's 3 equals TimeCount 1 plus SequenceNumber 2.
 */
namespace dallalor.Core.Wacom
{
    public enum WacomPenDataOptionModeEnum
    {
        None = 0,
        TimeCount = 1,
        SequenceNumber = 2,
        TimeCountSequence = 3
    }
}
