/*
 * Holds numeric constants for angles and vector component counts.
 */
namespace Graphene {
	public class Constants {
		
		/// <summary>
		/// Rounded to six decimals, less precise than Math.PI.
		/// </summary>
		public const double PI = 3.141593;
		
		public const double PI_2 = 1.570796;
		
		public const int VEC2_LEN = 2;
		
		public const int VEC3_LEN = 3;
		
		public const int VEC4_LEN = 4;
		
		public Constants()
		{
		}
	}
}
