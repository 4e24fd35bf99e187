using System.Runtime.InteropServices;

namespace TalneDex
{
	/// <summary>
	/// Wraps the native differential count library, which finds the white cells of a smear image
	/// and identifies each as one of the five kinds.
	/// </summary>
	class LhDifferentialCountWrapper
	{
		[DllImport("lhDifferentialCount.dll")]
		public static extern int lhInitDiffCount();
		[DllImport("lhDifferentialCount.dll")]
		public static extern void lhDisposeDiffCount();
		[DllImport("lhDifferentialCount.dll")]
		public static extern int lhLoadImage(char[] filePath);
		[DllImport("lhDifferentialCount.dll")]
		public static extern int lhGetImageWidth();
		[DllImport("lhDifferentialCount.dll")]
		public static extern int lhGetImageHeight();
		[DllImport("lhDifferentialCount.dll")]
		public static extern void lhStartDiffCount();
		[DllImport("lhDifferentialCount.dll")]
		public static extern int lhFillImageDataToByteArray(byte[] imageArray);
		[DllImport("lhDifferentialCount.dll")]
		public static extern int lhCountAndIdentifyWBC(int[] result);
	}
}
