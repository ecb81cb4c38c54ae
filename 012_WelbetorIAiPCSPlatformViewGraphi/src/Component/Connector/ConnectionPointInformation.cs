/*
 * Describes a connection point by its side, its fractional position along that side (0 to 1,
 * inclusive) and a Guid identifier. Clone copies all three, so a clone keeps its source's Guid.
 */
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public class ConnectionPointInformation : IConnectionPointInformation, ICloneable
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ConnectionPointInformation()
        {
            // Each instance gets a fresh identifier; Clone then replaces it with the source's.
            this.Guid = System.Guid.NewGuid();
        }

        public ConnectionPointInformation(Directions direction, double location)
            :this()
        {
            this.Direction = direction;
            // Goes through the property setter, so a value such as 1.5 throws ArgumentException
            // here.
            this.Location = location;
        }

        public Directions Direction
        {
            get { return this.direction; }
            set { this.direction = value; }
        }

        public double Location
        {
            get { return this.location; }
            set
            {
                // Ends are inclusive: 0 and 1 pass, while -0.01 throws and leaves the stored value
                // unchanged.
                if (value < 0 || value > 1)
                {
                    throw new ArgumentException(
                        Resources.ValueOutOfRangeFormat(
                            "Location", value, 0, 1));
                }

                this.location = value;
            }
        }

        public Guid Guid
        {
            get { return this.guid; }
            set { this.guid = value; }
        }

        private System.Guid guid;

        private Directions direction;

        private double location;

        #region ICloneable Members

        public object Clone()
        {
            // The object initializer assigns through the setters after construction, so Location
            // is range-checked again.
            return new ConnectionPointInformation()
            {
                Direction = this.Direction,
                Location = this.Location,
                Guid = this.Guid
            };
        }

        #endregion
    }
}
