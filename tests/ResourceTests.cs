/*
 * Checks ResourceLocalize lookups: a known key gives its text, a blank key gives "???", and an
 * unknown key gives an empty string.
 */
using dallalor.Core.Resources;
using Xunit;

namespace dallalor.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void StringsComeFromCoreResources()
        {
            Assert.Equal("Aceptar", ResourceLocalize.ObtenerRecurso("btnAceptar"));
            Assert.Equal("???", ResourceLocalize.ObtenerRecurso(" "));
            Assert.Equal(string.Empty, ResourceLocalize.ObtenerRecurso("noExiste"));
        }
    }
}
