/*
 * Shows a printable lab report for one specimen inside an embedded web browser. On load the form
 * opens a blank page and writes the stylesheet if none is on disk. It then gathers the counts from
 * the parent window and the lab and patient details from XML config files into a per-specimen data
 * file. That file is transformed into HTML, which is written into the blank page; if the data file
 * cannot be written, the form closes instead.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml;
using System.IO;
using mshtml;
using System.Reflection;


namespace TalneDex
{
	public class LhReport:Form
	{
		/// <summary>
		/// Set by createDataFile from the specimen ID and read again when the report is
		/// transformed.
		/// </summary>
		public string xmlFileName; 
        /// <summary>
        /// LhReport_Load writes the stylesheet here only when no file exists, so an edited file at
        /// this path is used as is.
        /// </summary>
        public string xslFile = "C:\\config\\XMLToHTML.xsl";
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.Windows.Forms.Button btnPrint;
		private Container components = null;
		private LhFrmMainWindow parentForm;
        /// <summary>
        /// Read by position in writeDataToXMLFile: RBC, WBC, PLT, then NEU, EOS, BASO, LYM, MONO.
        /// </summary>
        public ArrayList resultData;
        /// <summary>
        /// Holds entries in the element order of configLab.xml; writeDataToXMLFile expects lab,
        /// street, city, tel, email at indexes 0 to 4.
        /// </summary>
        public ArrayList labData;
        /// <summary>
        /// Holds entries in the element order of configPatient.xml, expected as specimen, name,
        /// dob, sex, date, mlt at indexes 0 to 5.
        /// </summary>
        public ArrayList patientData;
		public LhReport(LhFrmMainWindow parent)
		{
			InitializeComponent();
			parentForm=parent;
            // createDataFile puts every data file in this folder, and XmlTextWriter does not
            // create missing folders.
            if (!Directory.Exists("C:\\data"))
                Directory.CreateDirectory("C:\\data");
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}		
	        
        /// <summary>
        /// The XML is read fully into an XPathDocument before its reader is closed. The stylesheet
        /// reader has no XmlResolver, so external resources it names are not resolved. Load and
        /// transform exceptions propagate to the caller.
        /// </summary>
        public String CreateReport(String xml, string xsl)
        {
            StreamReader srXml = new StreamReader(xml);
            XPathDocument doc = new XPathDocument(srXml);
            srXml.Close();

            StreamReader srXsl = new StreamReader(xsl);
            XmlTextReader r = new XmlTextReader(srXsl);
            r.XmlResolver = null;
            XslTransform xslt = new XslTransform();
            xslt.Load(r, null, GetType().Assembly.Evidence);

            StringWriter sw = new StringWriter();
            xslt.Transform(doc, null, sw, null);
            String str = sw.ToString();
            
            r.Close();
            sw.Close();
            return str;            
        }

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LhReport));
			this.btnPrint = new System.Windows.Forms.Button();
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			this.SuspendLayout();
													
			this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPrint.Location = new System.Drawing.Point(685, 12);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(67, 24);
			this.btnPrint.TabIndex = 2;
			this.btnPrint.Text = "&Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
													
			this.axWebBrowser1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.Location = new System.Drawing.Point(4, 47);
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			this.axWebBrowser1.Size = new System.Drawing.Size(748, 655);
			this.axWebBrowser1.TabIndex = 0;
			this.axWebBrowser1.Enter += new System.EventHandler(this.axWebBrowser1_Enter);
																				
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(764, 718);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.axWebBrowser1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "LhReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Meltarel Report";
			this.Load += new System.EventHandler(this.LhReport_Load);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Writes xslFile, the XSLT 1.0 stylesheet that turns the document of writeDataToXMLFile
		/// into one HTML page: the lab and its contact, the patient, and the two count tables.
		/// </summary>
		public  void createXSLTFile()
		{
			// StreamWriter does not create folders, so the config folder must exist before the
			// stylesheet is written.
			if (!Directory.Exists("C:\\config"))
				Directory.CreateDirectory("C:\\config");
			StreamWriter writer = new StreamWriter(xslFile);
			writer.Write(@"<?xml version=""1.0""?>
<xsl:stylesheet version=""1.0"" xmlns:xsl=""http://www.w3.org/1999/XSL/Transform"">
<xsl:output method=""html""/>
<xsl:template match=""/app"">
<html>
<head><title>Meltarel Report</title></head>
<body>
<h2><xsl:value-of select=""lab""/></h2>
<p><xsl:value-of select=""address/street""/>, <xsl:value-of select=""address/city""/><br/>
Tel: <xsl:value-of select=""tel""/><br/>
E-mail: <xsl:value-of select=""email""/></p>
<h3>Patient</h3>
<table border=""1"">
<tr><td>Specimen ID</td><td><xsl:value-of select=""patient/specimen""/></td></tr>
<tr><td>Name</td><td><xsl:value-of select=""patient/name""/></td></tr>
<tr><td>Date of Birth</td><td><xsl:value-of select=""patient/dob""/></td></tr>
<tr><td>Sex</td><td><xsl:value-of select=""patient/sex""/></td></tr>
<tr><td>Date</td><td><xsl:value-of select=""patient/date""/></td></tr>
<tr><td>MLT</td><td><xsl:value-of select=""patient/mlt""/></td></tr>
</table>
<h3>Standard Count</h3>
<table border=""1"">
<tr><td>RBC</td><td><xsl:value-of select=""standardCount/RBC""/></td></tr>
<tr><td>WBC</td><td><xsl:value-of select=""standardCount/WBC""/></td></tr>
<tr><td>PLT</td><td><xsl:value-of select=""standardCount/PLT""/></td></tr>
</table>
<h3>Differential Count</h3>
<table border=""1"">
<tr><td>Neutrophils</td><td><xsl:value-of select=""differentialCount/NEU""/></td></tr>
<tr><td>Eosinophils</td><td><xsl:value-of select=""differentialCount/EOS""/></td></tr>
<tr><td>Basophils</td><td><xsl:value-of select=""differentialCount/BASO""/></td></tr>
<tr><td>Lymphocytes</td><td><xsl:value-of select=""differentialCount/LYM""/></td></tr>
<tr><td>Monocytes</td><td><xsl:value-of select=""differentialCount/MONO""/></td></tr>
</table>
</body>
</html>
</xsl:template>
</xsl:stylesheet>
");
			// Closing flushes the text, and CreateReport needs the complete file.
			writer.Close();
		}
		//Retrieves the result, lab and patient data and
		//creates an xml data file to be used by the xslt.
		public bool createDataFile()
		{
			// The file is named after the specimen, so a second report for the same specimen
			// overwrites the first.
			xmlFileName="C:\\data\\"+getSpecimenID()+".xml";
			resultData=parentForm.getFinalResult();
            // getLabData and getPatientData append to these fields rather than to a local list, so
            // each field gets a fresh list first; otherwise it would be null on the first call or
            // keep the entries of an earlier one.
            labData = new System.Collections.ArrayList();
            labData = getLabData();
            patientData = new System.Collections.ArrayList();
            patientData = getPatientData();
            // A false result makes LhReport_Load close the form instead of showing a report.
            return writeDataToXMLFile();
		}
		//This function writes the actual data to the xml document; false when it could not.
		public bool writeDataToXMLFile()
		{
			// The writer is created before the try, so a failure to open the file reaches the
			// caller rather than the message box below.
			XmlTextWriter textWriter =new XmlTextWriter(xmlFileName,null);
			try
			{	
				
				textWriter.Formatting = Formatting.Indented;
				textWriter.Indentation=6;			
				textWriter.Namespaces=false;
				textWriter.WriteStartDocument();
				// The root is app, matched by the stylesheet template /app; element names here
				// must match the select paths in createXSLTFile.
				textWriter.WriteStartElement("","app","");
                textWriter.WriteStartElement("", "lab", "");
                // The index assumes the config file listed lab, street, city, tel and email in
                // that order. A missing config file leaves labData empty, so this throws
                // ArgumentOutOfRangeException, which the catch turns into false.
                textWriter.WriteString(labData[0].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("", "address", "");
                textWriter.WriteStartElement("", "street", "");
                textWriter.WriteString(labData[1].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("", "city", "");
                textWriter.WriteString(labData[2].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("", "tel", "");
                textWriter.WriteString(labData[3].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("", "email", "");
                textWriter.WriteString(labData[4].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("", "patient", "");
                textWriter.WriteStartElement("", "specimen", "");
                textWriter.WriteString(patientData[0].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("", "name", "");
                textWriter.WriteString(patientData[1].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("", "dob", "");
                textWriter.WriteString(patientData[2].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("", "sex", "");
                textWriter.WriteString(patientData[3].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("", "date", "");
                textWriter.WriteString(patientData[4].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteStartElement("", "mlt", "");
                textWriter.WriteString(patientData[5].ToString());
                textWriter.WriteEndElement();
                textWriter.WriteEndElement();
				textWriter.WriteStartElement("","standardCount","");
					textWriter.WriteStartElement("","RBC","");
						textWriter.WriteString(resultData[0].ToString());
					textWriter.WriteEndElement();
					textWriter.WriteStartElement("","WBC","");
						textWriter.WriteString(resultData[1].ToString());
					textWriter.WriteEndElement();
					textWriter.WriteStartElement("","PLT","");
						textWriter.WriteString(resultData[2].ToString());
					textWriter.WriteEndElement();
				textWriter.WriteEndElement();
				textWriter.WriteStartElement("","differentialCount","");
					textWriter.WriteStartElement("","NEU","");
						textWriter.WriteString(resultData[3].ToString());
					textWriter.WriteEndElement();
					textWriter.WriteStartElement("","EOS","");
						textWriter.WriteString(resultData[4].ToString());
					textWriter.WriteEndElement();
					textWriter.WriteStartElement("","BASO","");
						textWriter.WriteString(resultData[5].ToString());
					textWriter.WriteEndElement();
					textWriter.WriteStartElement("","LYM","");
						textWriter.WriteString(resultData[6].ToString());
					textWriter.WriteEndElement();
					textWriter.WriteStartElement("","MONO","");
						textWriter.WriteString(resultData[7].ToString());
					textWriter.WriteEndElement();
				textWriter.WriteEndElement();
				textWriter.WriteEndElement();
				textWriter.Flush();
				return true;
			}
			catch(Exception ex)
			{
				// A write failure leaves a partial file, so the user is told and no report is built.
				Console.WriteLine("Exception: {0}", ex.ToString());
				MessageBox.Show(this, "Error in Writing Report Data: " + ex.Message, "Meltarel Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				// Closing in finally releases the file handle after both success and failure.
				if (textWriter!= null)
                {
                    textWriter.Close();
                } 	
			}
		}
		
		/// <summary>
		/// Scans configLab.xml forwards and appends the text of each lab, street, city, tel or
		/// email element to labData in document order; a repeated element is appended again. A
		/// missing file shows a message and returns labData unchanged. labData must already hold a
		/// list.
		/// </summary>
		public ArrayList getLabData()
		{
			string fileName="C:\\config\\configLab.xml";
			if(File.Exists(fileName))
			{
				XmlTextReader reader = new XmlTextReader(fileName);
				reader.XmlResolver = null;
				while(reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element) 
					{
						if(reader.LocalName.Equals("lab"))
						{
							labData.Add(reader.ReadString());
						}
						if(reader.LocalName.Equals("street"))
						{
							labData.Add(reader.ReadString());
						}
						if(reader.LocalName.Equals("city"))
						{
							labData.Add(reader.ReadString());
						}
						if(reader.LocalName.Equals("tel"))
						{
							labData.Add(reader.ReadString());
						}
						if(reader.LocalName.Equals("email"))
						{
							labData.Add(reader.ReadString());
						}
						
					}
				}
				reader.Close();
			}
			else
			{
				MessageBox.Show("File Does not exist");
			}
			return labData;
		}
        

		/// <summary>
		/// Does the same scan as getLabData over configPatient.xml for the six patient elements;
		/// patientData must already hold a list.
		/// </summary>
		public ArrayList getPatientData()
		{
			string fileName="C:\\config\\configPatient.xml";
			if(File.Exists(fileName))
			{
				XmlTextReader reader = new XmlTextReader(fileName);
				reader.XmlResolver = null;
				while(reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element) 
					{
						if(reader.LocalName.Equals("specimen"))
						{
							patientData.Add(reader.ReadString());
						}
						if(reader.LocalName.Equals("name"))
						{
							patientData.Add(reader.ReadString());
						}
						if(reader.LocalName.Equals("dob"))
						{
							patientData.Add(reader.ReadString());
						}
						if(reader.LocalName.Equals("sex"))
						{
							patientData.Add(reader.ReadString());
						}
						if(reader.LocalName.Equals("date"))
						{
							patientData.Add(reader.ReadString());
						}
						if(reader.LocalName.Equals("mlt"))
						{
							patientData.Add(reader.ReadString());
						}
					}
				}
				reader.Close();
			}
			else
			{
				MessageBox.Show("File Does not exist");
			}
			return patientData;
		}
        /// <summary>
        /// Returns the text of the last specimen element, or an empty string when the file or the
        /// element is missing.
        /// </summary>
        public string getSpecimenID()
        {
            if (!File.Exists("C:\\config\\configPatient.xml"))
                return "";
            XmlTextReader reader = new XmlTextReader("C:\\config\\configPatient.xml");
            reader.XmlResolver = null;
            string str="";
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName.Equals("specimen"))
                        str=reader.ReadString();
                }
            }
            reader.Close();
            return str;
        }

		private void LhReport_Load(object sender, System.EventArgs e)
		{
			object objFlags = Missing.Value;
			// Loading about:blank gives the browser a document that setBrowserHtml later writes
			// the report into.
			this.axWebBrowser1.Navigate("about:blank" , ref objFlags, ref objFlags, ref objFlags, ref objFlags);
			if(!File.Exists(xslFile))
			{
				createXSLTFile();
			}
			if(this.createDataFile())
				this.setBrowserHtml(this.CreateReport(xmlFileName,xslFile));	
			else
				this.Close();
		}

		/// <summary>
		/// Replaces the page contents: clear empties the document, writeln adds the markup, and
		/// close ends the write so the page renders.
		/// </summary>
		private void setBrowserHtml(string html)
		{
			// The blank page loads asynchronously; its document is there once it is complete.
			while(this.axWebBrowser1.ReadyState != SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE)
				Application.DoEvents();
			IHTMLDocument2 doc = this.axWebBrowser1.Document as IHTMLDocument2;			
			doc.clear();
			doc.writeln(new Object[] { html } );
			doc.close();			
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			IHTMLDocument2 doc = (IHTMLDocument2) this.axWebBrowser1.Document ;
			// With showUI true, the print dialog opens instead of printing at once.
			doc.execCommand("Print",true,0);
		}

		private void axWebBrowser1_Enter(object sender, System.EventArgs e)
		{
	
		}	
	}
	
}
