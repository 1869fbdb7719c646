/*
 * Converts between inches and millimetres for lengths, areas, section moduli, second moments and
 * warping constants, using powers of 25.4. Every public conversion rounds its result to four
 * decimals, away from zero. The smaller helpers compute rounding steps and decimal counts.
 */
using System;
using System.Linq;

namespace BIMConnect.Section
{
	public static class Units_Conversions
	{
		static double in2mm_factor = 25.4;
		/// <summary>
		/// Static fields initialise in textual order, so the base factor must stay above the fields
		/// derived from it.
		/// </summary>
		static double in2_2_mm2_factor = in2mm_factor * in2mm_factor;
		static double in3_2_mm3_factor = in2mm_factor * in2mm_factor * in2mm_factor;
		static double in4_2_mm4_factor = in2mm_factor * in2mm_factor * in2mm_factor * in2mm_factor;
		/// <summary>
		/// This equals 25.4⁶, computed as the square of the cubic factor.
		/// </summary>
		static double in6_2_mm6_factor = in3_2_mm3_factor * in3_2_mm3_factor;

		static int DecimalsCount(double v)
		{
		   int answer = 0;
		   decimal decimalIteration = (decimal)v;
		   // A value of zero or less skips the loop and counts as 0 decimals. For example, 2.375
		   // goes through 3.75, 7.5 and 5.0 and returns 3.
		   while(decimalIteration>0)
		   {
			   decimalIteration = (decimalIteration - (int)decimalIteration) * 10;
			   if (decimalIteration>0)
			   {
				   answer++;
			   }
		   }

		   return Math.Min(answer, 15);
		}

		static double Round(double v, bool auto) // if auto: deduct the round off decimals
		{
			int n = auto ? DecimalsCount(v) : 4;
			// The conversions pass auto = false, which fixes four decimals. For example, 10 mm
			// gives 0.3937 in, and converting back gives 9.99998 mm.
			return Math.Round(v, n, MidpointRounding.AwayFromZero);
		}

		static double RoundUpTo(double v, double m)
		{
			if(m == 0)
				return v;
			// A step of 0 returns the value as is. For example, 7 with step 5 rounds up to 10 and
			// down to 5.
			return Math.Ceiling(v / m) * m;
		}

		static double RoundDownTo(double v, double m)
		{
			if (m == 0)
				return v;
			return Math.Floor(v / m) * m;
		}

		static double RoundNearestTo(double v, double m)
		{
			if (m == 0)
				return v;
			// Halves round away from zero, so 7.5 with step 5 gives 2 × 5 = 10.
			return Math.Round(v / m, MidpointRounding.AwayFromZero) * m;
		}

		public static double mm_to_inches(double mm)
		{
			return Round(mm/in2mm_factor, false);
		}

		public static double Inches_to_mm(double inches)
		{
			return Round(inches*in2mm_factor, false);
		}

		public static double mm2_to_inches2(double mm2)
		{
			return Round(mm2/in2_2_mm2_factor, false);
		}

		public static double inches2_to_mm2(double in2)
		{
			// For example, 1 in² gives 645.16 mm².
			return Round(in2*in2_2_mm2_factor, false);
		}

		public static double mm3_to_inches3(double mm3)
		{
			return Round(mm3/in3_2_mm3_factor, false);
		}

		public static double inches3_to_mm3(double inches3)
		{
			return Round(inches3*in3_2_mm3_factor, false);
		}

		public static double mm4_to_inches4(double mm4)
		{
			return Round(mm4/in4_2_mm4_factor, false);
		}

		public static double inches4_to_mm4(double inches4)
		{
			// For example, 1 in⁴ gives 416231.4256 mm².
			return Round(inches4*in4_2_mm4_factor, false);
		}

		public static double mm6_to_inches6(double mm6)
		{
			return Round(mm6/in6_2_mm6_factor, false);
		}

		public static double inches6_to_mm6(double inches6)
		{
			return Round(inches6*in6_2_mm6_factor, false);
		}
	}
}
