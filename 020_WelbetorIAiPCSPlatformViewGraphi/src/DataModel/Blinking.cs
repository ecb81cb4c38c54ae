namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Makes a property blink; TypeBlinking tells what drives the blinking.
    /// </summary>
    public class Blinking : ActionType
    {
        public Blinking()
        {
        }

        public Blinking(TYPE_BLINKING typeBlinking)
        {
            this.TypeBlinking = typeBlinking;
        }

        public TYPE_BLINKING TypeBlinking { get; set; }
    }
}
