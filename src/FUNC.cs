/*
 * Overlap tests for rectangles and circles given by their centres, where touching edges count as
 * hits.
 */
using System;

namespace stg_unite
{
	class FUNC
	{
		public static bool HitCheckRR(double  dＸ１, double  dＹ１, int iサイズＸ１, int iサイズＹ１, double  dＸ２, double  dＹ２, int iサイズＸ２, int iサイズＹ２)
		{
			if( (dＸ１-iサイズＸ１ <= dＸ２+iサイズＸ２) && (dＸ１+iサイズＸ１ >= dＸ２-iサイズＸ２) && (dＹ１-iサイズＹ１ <= dＹ２+iサイズＹ２) && (dＹ１+iサイズＹ１ >= dＹ２-iサイズＹ２) )
				return true;
			return false;
		}

		public static bool HitCheckCC(double dＸ１, double dＹ１, int i半径１, double dＸ２, double dＹ２, int i半径２)
		{
			// Comparing squares avoids a root: centres 5 apart with radii 2 and 3 give 25 <= 25, a
			// hit.
			if( Math.Pow(dＸ１-dＸ２, 2.0) + Math.Pow(dＹ１-dＹ２, 2.0) <= Math.Pow(i半径１+i半径２, 2.0) )
				return true;
			return false;
		}
	}
}
