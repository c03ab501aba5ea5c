using System;

namespace Elrorio.Windows.Tools.ObteLor.Objects
{
    internal class MathExtensions
    {
        /// <summary>
        /// Changes the degree value to its corresponding radian value.
        /// </summary>
        /// <param name="degree">Degree value to convert.</param>
        /// <returns>Radian value that is associated with the degree.</returns>
        public static double DegreesToRadians(double degree)
        {
            // 180 degrees gives π.
            return (degree * (Math.PI / 180.0));
        }

        /// <summary>
        /// Changes the radian value to its corresponding degree value.
        /// </summary>
        /// <param name="radian">Radian value to convert.</param>
        /// <returns>Degree value that is associated with the radian.</returns>
        public static double RadiansToDegree(double radian)
        {
            // π gives 180 degrees.
            return (radian * (180 / Math.PI));
        }

        /// <summary>
        /// Determines the smallest power of the given base that is not less than the given number.
        /// </summary>
        /// <param name="number">Number to reach.</param>
        /// <param name="factor">Base that is repeatedly multiplied.</param>
        /// <returns>The smallest power of the base that is not less than the number.</returns>
        public static int Pow(int number, int factor)
        {
            int p = 1;

            // For number 10 and factor 2 the result is 16. A number of 1 or less returns 1. When
            // number exceeds 1, factor must be at least 2, or the loop never ends.
            while (p < number)
            {
                p *= factor;
            }

            return p;
        }

        /// <summary>
        /// Divide 2 numbers with a quotient that has been round towards negative infinity.
        /// </summary>
        /// <param name="a">Numerator value.</param>
        /// <param name="b">Denominator value (positive).</param>
        /// <returns>Quotient value.</returns>
        public static int DivideTowardsNegative(int a, int b)
        {
            // C# integer division truncates toward zero, so negative numerators are shifted first.
            // For -7 / 2, (-7 - 2 + 1) / 2 = -4, where plain division gives -3. b must be
            // positive.
            return (a >= 0) ? a / b : (a - b + 1) / b;
        }
    }
}
