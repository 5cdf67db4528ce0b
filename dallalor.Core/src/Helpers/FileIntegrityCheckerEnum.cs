/*
 * Three states; NotFound is 0 and therefore the default value.
 */
namespace dallalor.Core.Helpers
{
    public enum FileIntegrityCheckerEnum
    {
        NotFound,
        Valid,
        Invalid
    }
}
