// Stand-in for the one interface of the MSHTML type library (mshtml.IHTMLDocument2) that LhReport
// uses; MSHTML does not exist under Mono. AxSHDocVw.AxWebBrowser's document implements it.
namespace mshtml
{
	public interface IHTMLDocument2
	{
		void clear();
		void writeln(params object[] psarray);
		void close();
		bool execCommand(string cmdID, bool showUI, object value);
	}
}
