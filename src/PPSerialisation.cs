/*
 * Stores a KnightClass in PlayerPrefs by writing it with one shared DataContractSerializer and
 * saving the bytes as Base64 text under the given key; Load reverses those steps.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;

public class PPSerialisation
{
	public static DataContractSerializer ser = new DataContractSerializer(typeof(KnightClass));
	public static void Save(string saveTag,KnightClass obj)
	{
		MemoryStream memoryStream = new MemoryStream();
		ser.WriteObject(memoryStream,obj);
		string data =System.Convert.ToBase64String(memoryStream.ToArray());
		PlayerPrefs.SetString(saveTag,data);
	}
	public static object Load(string saveTag)
	{
		// Returns object, so callers such as PlayerInformation cast the result back to
		// KnightClass.
		return ser.ReadObject(new MemoryStream(System.Convert.FromBase64String(PlayerPrefs.GetString(saveTag))));
		
		
	}
}
