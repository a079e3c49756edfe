/*
 * Static helpers that write an object to an XML file and read one back with XmlSerializer, keyed
 * on the runtime type of the given object.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

[System.Serializable]
public class JSSerialization : MonoBehaviour
{
	public static object Deserialize(object obj, string path)
	{
		// Only the type of obj is used here; its contents are ignored.
		var serializer = new XmlSerializer(obj.GetType());
		Stream stream = new FileStream(path, FileMode.Open);
		
		var settings = new XmlReaderSettings();
		// A null resolver leaves external references in the XML unresolved.
		settings.XmlResolver = null;
		var reader = XmlReader.Create(stream, settings);
		
		object result = serializer.Deserialize(reader);
		stream.Close();
		return result;
	}
	
	public static void Serialize(object obj, string path)
	{
		var serializer = new XmlSerializer(obj.GetType());
		Stream stream = new FileStream(path, FileMode.Create);
		serializer.Serialize(stream, obj);
		stream.Close();
	}
}
