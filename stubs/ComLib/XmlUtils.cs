// Stand-in for ComLib's XML helpers: only the one the program calls.
using System.Xml;

namespace ComLib.Xml
{
	public static class XmlUtils
	{
		public static XmlDocument LoadXMLFromFile(string path)
		{
			var document = new XmlDocument();
			document.Load(path);
			return document;
		}
	}
}
