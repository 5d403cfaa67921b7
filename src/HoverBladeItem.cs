/*
 * Tuning values for a hover blade, held as public fields, each also readable through a method of
 * the same name that returns it unchanged.
 */
namespace Simulation.Hardware.Movement.Hovers
{
    internal sealed class HoverBladeItem
    {
        /// <summary>
        /// Every field starts at zero; nothing here sets defaults or checks ranges.
        /// </summary>
        public float friction;
        public float responsiveness;
        public float torqueLimit;
        public float reducedTorque;
        public float minimalTorque;
        public float alignmentGain;
        public float torqueMultiplier;
        public float speed;
        public float dampingFactor;
        public float springStrength;
        public float forceOffsetHeight;
        /// <summary>
        /// maxHeight and heightTolerance are independent floats, and no order between them is
        /// enforced.
        /// </summary>
        public float maxHeight;
        public float heightTolerance;

        /// <summary>
        /// Each accessor is a plain read, so writing the field is the only way to change a value.
        /// </summary>
        public float Friction() { return friction; }
        public float Responsiveness() { return responsiveness; }
        public float TorqueLimit() { return torqueLimit; }
        public float ReducedTorque() { return reducedTorque; }
        public float MinimalTorque() { return minimalTorque; }
        public float AlignmentGain() { return alignmentGain; }
        public float TorqueMultiplier() { return torqueMultiplier; }
        public float Speed() { return speed; }
        public float DampingFactor() { return dampingFactor; }
        public float SpringStrength() { return springStrength; }
        public float ForceOffsetHeight() { return forceOffsetHeight; }
        public float MaxHeight() { return maxHeight; }
        public float HeightTolerance() { return heightTolerance; }
    }
}
