/*
 * Computes a cell concentration from a counted cell number. The other parameters come from
 * configParams.xml with the one-argument constructor, or from the four-argument constructor
 * directly.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;


namespace TalneDex
{	
	class LhStandardCount
	{

		public double dilusionFactor ;
		public long countedCells ;
		public int countedSquares ;
		public int cellDimension;
		public double volumeAboveOneSquare ;

		public LhStandardCount(long cells)
		{
			countedCells=cells;
			this.getParameters();
		}
		public void setCountedSquares(int squares)
		{
			this.countedSquares=squares;
		}
		/// <summary>
		/// A missing file leaves the fields unchanged. Non-numeric text, or a squares or
		/// cellDimension value outside Int16, throws after the reader closes.
		/// </summary>
		public void getParameters()
		{
			string fileName="C:\\config\\configParams.xml";
			if(File.Exists(fileName))
			{
				XmlTextReader reader =new XmlTextReader(fileName);
				reader.XmlResolver = null;
				try
				{
					while(reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element) 
						{
							if(reader.LocalName.Equals("dilution"))
							{
								dilusionFactor=Convert.ToDouble(reader.ReadString());
							}
							if(reader.LocalName.Equals("squares"))
							{
								countedSquares=Convert.ToInt16(reader.ReadString());
							}
							if(reader.LocalName.Equals("volume"))
							{
								volumeAboveOneSquare=Convert.ToDouble(reader.ReadString());
							}
							if(reader.LocalName.Equals("cellDimension"))
							{
								cellDimension=Convert.ToInt16(reader.ReadString());
							}
						}
					}
				}
				finally
				{
					reader.Close();
				}
			}

		}
		public LhStandardCount(long cells,int dilusion,int squares,long volume)
		{
			countedCells=cells;
			dilusionFactor=dilusion;
			countedSquares=squares;
			volumeAboveOneSquare=volume;
		}
		public double performCalculation()
		{
			// Zero squares or zero volume would divide by zero, so 0 is returned.
			if(countedSquares!=0 && volumeAboveOneSquare!=0)
			{
				// Example: 200 cells at dilution 20 over 5 squares of volume 0.1 gives 4000 / 0.5
				// = 8000.
				double count=(countedCells * dilusionFactor)/(countedSquares * volumeAboveOneSquare);
				return count;
			}
			return 0;
		}

	}
}
