/*
 * Static helpers that use XmlSerializer to write an object to an XML file and to read one back,
 * either from a file path or from an in-memory string.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class Serialization {

	public static void Serialize<T>(T tObj, string dataPath) { 
		// Uses the object's runtime type, so a derived instance writes its own fields. Passing
		// false to StreamWriter overwrites any existing file.
		XmlSerializer serializer = new XmlSerializer(tObj.GetType());
		StreamWriter writer = new StreamWriter(dataPath, false);
		serializer.Serialize(writer, tObj);
		writer.Close();
	}

	public static T Deserialize<T>(string dataPath) {
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		FileStream stream = new FileStream(dataPath,FileMode.Open);
		XmlTextReader reader = new XmlTextReader(stream);
		// A null resolver stops the reader from fetching external DTDs or entities.
		reader.XmlResolver = null;
		T tObj = (T)serializer.Deserialize(reader);
		stream.Close();
		return tObj;
	}

	public static T RawDeserialize<T>(string rawData) {
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		StringReader stream = new StringReader(rawData);
		XmlTextReader reader = new XmlTextReader(stream);
		reader.XmlResolver = null;
		T tObj = (T)serializer.Deserialize(reader);
		stream.Close();
		return tObj;
	}


}
