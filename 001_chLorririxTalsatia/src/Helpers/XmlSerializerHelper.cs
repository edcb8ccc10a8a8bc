using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.IO;

namespace ch.Lorririx.Talsatia.Helpers
{
	/// <summary>
	/// Zusammenfassung für XmlSerializerHelper.
	/// </summary>
	public class XmlSerializerHelper
	{
		public XmlSerializerHelper()
		{
		}

		/// <summary>
		/// The serializer is built from the runtime type, so derived types serialize with their own
		/// members. A null argument throws at GetType.
		/// </summary>
		public static XmlDocument GetObjAsXmlDocument(object toConvert)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// Create a new XmlSerializer object.
			XmlSerializer xmlSerial = new XmlSerializer(toConvert.GetType());
			// Create a TextWriter to read the serialized data.
			StringBuilder sb = new StringBuilder();
			TextWriter tw = new StringWriter(sb);
			// Serialize the object
			xmlSerial.Serialize(tw,toConvert);
			// Goes through a string so the result is a standalone XmlDocument.
			xmlDoc.LoadXml(tw.ToString());
			return xmlDoc;
		}
	}
}
