/*
 * Carries a flip flag, a quarter-turn count kept in 0..3 and an address string, filled from
 * explicit values, from another instance, or from an orthogonal operation whose flip and rotates
 * are copied while the address stays null.
 */
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.Components.Internal
{
    /// <summary>
    /// Settings that relate to flip and orthogonal rotate opperations
    /// </summary>
    public class TelvarenFlipRotateSettings

    {
        private bool _flip = false;
        private int _rotates = 0;
        private string _address = null;

        public TelvarenFlipRotateSettings()
        {
        }

        public TelvarenFlipRotateSettings(string address, bool flip, int rotates)
        {
            Flip = flip;
            Rotates = rotates;
            Address = address;
        }

        /// <summary>
        /// Reads every value from other, so other must not be null.
        /// </summary>
        public TelvarenFlipRotateSettings(TelvarenFlipRotateSettings other)
        {
            Flip = other.Flip;
            Rotates = other.Rotates;
            Address = other.Address;
        }

        /// <summary>
        /// A null op leaves the defaults: no flip and zero rotates.
        /// </summary>
        public TelvarenFlipRotateSettings(TelvarenOrthogonalOperation op)
        {
            if (op!= null)
            {
                Flip = op.Flip;
                Rotates = op.Rotates;
            }
        }

        public bool Flip
        {
            get { return _flip; }
            set { _flip = value; }
        }

        public int Rotates
        {
            get { return _rotates; }
            // Masking keeps the count modulo 4, also for negative input: 5 gives 1, 4 gives 0, and
            // -1 gives 3.
            set { _rotates = value & 3; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

    }
}
