using System.IO;
using System.Xml;

namespace TalneDex
{
	/// <summary>
	/// Reads and writes the flat settings files under C:\config: one root element holding one
	/// element a value, in the order given.
	/// </summary>
	class LhConfigXml
	{
		/// <summary>
		/// The text of each named element, "" for one the file lacks; all "" when there is no file.
		/// </summary>
		public static string[] lhReadValues(string fileName, string[] names)
		{
			string[] values = new string[names.Length];
			for(int i = 0; i < names.Length; i++)
				values[i] = "";
			if(File.Exists(fileName))
			{
				XmlTextReader reader = new XmlTextReader(fileName);
				reader.XmlResolver = null;
				while(reader.Read())
				{
					if(reader.NodeType == XmlNodeType.Element)
					{
						int i = System.Array.IndexOf(names, reader.LocalName);
						if(i >= 0)
							values[i] = reader.ReadString();
					}
				}
				reader.Close();
			}
			return values;
		}

		public static void lhWriteValues(string fileName, string root, string[] names, string[] values)
		{
			if(!Directory.Exists("C:\\config"))
				Directory.CreateDirectory("C:\\config");
			XmlTextWriter textWriter = new XmlTextWriter(fileName, null);
			try
			{
				textWriter.Formatting = Formatting.Indented;
				textWriter.WriteStartDocument();
				textWriter.WriteStartElement(root);
				for(int i = 0; i < names.Length; i++)
					textWriter.WriteElementString(names[i], values[i]);
				textWriter.WriteEndElement();
				textWriter.WriteEndDocument();
			}
			finally
			{
				textWriter.Close();
			}
		}
	}
}
