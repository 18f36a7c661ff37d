using System;

namespace com.selmeren.client.data.player
{
    /// <summary>
    /// A simple implementation for player experience calculation.
    /// </summary>
    public class BasicExperienceCalculator : ExperienceCalculator
    {
        /// <summary>
        /// Creates a new level calculator. </summary>
        public BasicExperienceCalculator()
        {
        }

        public virtual int getLevel(long exp)
        {
            if (exp >= 0)
            {
                // The level is the floor of (exp/2 + 1)^(1/2.8); for example exp 10 gives
                // 6^(0.357), about 1.9, so level 1.
                return (int) Math.Floor(Math.Pow(exp / 2.0 + 1, (1.0 / (28.0 / 10.0))));
            }
            // Negative experience counts as level 1.
            return 1;
        }

        /// <summary>
        /// Inverse of getLevel: level 2 needs 2*(2^2.8 - 1), about 11.93, rounded up to 12.
        /// </summary>
        public virtual long getLevelExp(int level)
        {
            // The result is cast to int before widening to long, so very high levels overflow the
            // int range.
            return (int) Math.Ceiling((2.0*(Math.Pow(level, 14.0/5.0) - 1)));
        }
    }
}
