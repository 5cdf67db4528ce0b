/*
 * Carries three independent string lists as a plain internal result holder, with no checks.
 */
using System.Collections.Generic;

namespace dallalor.Core.Helpers
{
    class FileIntegrityCheckerResultDto
    {
        public List<string> FileDataContent { get; set; }

        public List<string> FilePointsContent{ get; set; }

        public List<string> FileHash { get; set; }
    }
}
