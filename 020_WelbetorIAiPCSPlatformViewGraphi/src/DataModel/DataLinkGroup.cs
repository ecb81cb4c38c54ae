namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Links that belong together (DataLinks), with a modifier of their own (GroupModifier).
    /// </summary>
    public class DataLinkGroup : DataLink
    {
        public DataLinkGroup()
        {
            this.DataLinks = new DataLinkList();
        }

        public DataLinkList DataLinks { get; set; }

        public Modifier GroupModifier { get; set; }

        public override object Clone()
        {
            DataLinkGroup copy = (DataLinkGroup)base.Clone();
            // The copy gets clones of the list and the modifier, so it shares neither object with
            // this group; a null stays null.
            copy.DataLinks = this.DataLinks == null ? null : (DataLinkList)this.DataLinks.Clone();
            copy.GroupModifier = this.GroupModifier == null ? null : (Modifier)this.GroupModifier.Clone();
            return copy;
        }
    }
}
