/*
 * Wraps the native standard count in LhStandardCount.dll. The constructor passes the image path
 * and mode to lhInitStandardCount. For an interactive count, the caller sets the square number,
 * cell dimension and cell centers before calling count, which picks the automatic or interactive
 * native call by mode. The square getters forward straight to the library.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace TalneDex
{
	class LhStandardCountWrapper
	{

		public int mode;
		public char[] fileNameArray;
		public int[,] cellCenters;
		public int noOfCells;
		public int sqrNo;
		public int cellDimension;
		[DllImport("LhStandardCount.dll")]
		public static extern int lhInitStandardCount (char[] filePath,int type);
		[DllImport("LhStandardCount.dll")]
		public static extern int lhStartInteractiveCount (int noOfCells,int  sqrNo,int [,]cellCenters,int cellDim);
		[DllImport("LhStandardCount.dll")]
		public static extern int lhStartAutomaticCount ();
		[DllImport("LhStandardCount.dll")]
		public static extern int lhGetStandardCountImageWidth();
		[DllImport("LhStandardCount.dll")]
		public static extern int lhGetStandardCountImageHeight();
		[DllImport("LhStandardCount.dll")]
		public static extern int lhFillImageDataToByteArray(byte[] imageArray);
		[DllImport("LhStandardCount.dll")]
		public static extern int lhGetSquareX(int sqrNo);
		[DllImport("LhStandardCount.dll")]
		public static extern int lhGetSquareY(int sqrNo);
		[DllImport("LhStandardCount.dll")]
		public static extern int lhGetSquareWidth(int sqrNo);
		[DllImport("LhStandardCount.dll")]
		public static extern int lhGetSquareHeight(int sqrNo);
		[DllImport("LhStandardCount.dll")]
		public static extern void lhFinishAutomaticCellCount();
		[DllImport("LhStandardCount.dll")]
		public static extern void  lhFinishInteractiveCellCount();

		public LhStandardCountWrapper(string fileName , int mode)
		{
			this.setMode(mode);
			// The native library reads the path up to a terminating NUL, which is added here.
			fileNameArray=(fileName+"\0").ToCharArray();
			lhInitStandardCount(fileNameArray,mode);
		}
		public void setMode(int inputMode)
		{
			mode=inputMode;
		}
		public void setSqrNo(int guiSqrNo)
		{
			this.sqrNo=guiSqrNo;
		}
		public void setCellDimension(int cellDim)
		{
			this.cellDimension=cellDim;
		}
		/// <summary>
		/// Copies the first n center pairs into a fresh 30-by-2 buffer for the native call. If n is
		/// above 30 or guiCenters has fewer than n rows, this throws IndexOutOfRangeException.
		/// </summary>
		public void setCellCenters(int [,] guiCenters , int n)
		{
			this.cellCenters=new int[30,2];
			for(int count=0;count<n;count++)
			{
				this.cellCenters[count,0]=guiCenters[count,0];
				this.cellCenters[count,1]=guiCenters[count,1];			
			}
			this.noOfCells=n;
		}

		public int getSquareX(int sqrNo)
		{
			return lhGetSquareX(sqrNo);
		}
		public int getSquareY(int sqrNo)
		{
			return lhGetSquareY(sqrNo);
		}
		public int getSquareWidth(int sqrNo)
		{
			return lhGetSquareWidth(sqrNo);
		}
		public int getSquareHeight(int sqrNo)
		{
			return lhGetSquareHeight(sqrNo);
		}

		/// <summary>
		/// new Bitmap(Image) copies the pixels, so the result is independent of srcBitmap.
		/// </summary>
		public Bitmap lhCopyImage(Bitmap srcBitmap)
		{
			return new Bitmap(srcBitmap);
		}

		public int count()
		{
			int count=0;
			// Mode 0 runs the automatic count and mode 1 the interactive one; any other mode
			// returns 0 without calling the library.
			if(mode==0)
			{
				count=lhStartAutomaticCount();
			}
			else if(mode==1)
			{
				count=lhStartInteractiveCount(noOfCells,sqrNo,cellCenters,cellDimension);
			}
			return count;

		}
	}
}
