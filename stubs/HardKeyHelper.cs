// Stand-in for the hardware licence key (dongle) driver that BaseForm.CheckLlave asks through
// HardKeyHelper.chkLlave(). No key can be attached here, so it always answers -1: no key,
// demo mode. It makes no key and nothing opens the full version (2).
namespace dallalor.Core.Helpers
{
    public static class HardKeyHelper
    {
        /// <summary>
        /// -1 = no key attached (demo), 2 = full version key.
        /// </summary>
        public static int chkLlave()
        {
            return -1;
        }
    }
}
