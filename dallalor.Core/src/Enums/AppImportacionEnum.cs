/*
 * Values start at 1, so a zero default matches no member.
 */
namespace dallalor.Core.Enums
{
    public enum AppImportacionEnum
    {
        ALAN_FORENSIC = 1,
        WACOM_SIGNATURE = 2,
    }
}
