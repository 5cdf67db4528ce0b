using System.Drawing;

namespace dallalor.Core.Wacom
{
    /// <summary>
    /// Botón dibujado en la pantalla de la tableta. Bounds está en píxeles de la pantalla de la
    /// tableta (screenWidth x screenHeight).
    /// </summary>
    public class BotonTableta
    {
        public BotonTableta(int id, Rectangle bounds, string text)
        {
            Id = id;
            Bounds = bounds;
            Text = text;
        }

        public int Id { get; }
        public Rectangle Bounds { get; }
        public string Text { get; }
    }
}
