/*
 * Tracks how many of each item the player owns and stores that list as XML. setDefaultData starts
 * the player with one each of items 1, 2 and 3. findOwnItemById looks an entry up by its own ID,
 * not its item ID. Saving and loading go through SecurePlayerPrefs under "OwnItemDataSave" with a
 * fixed key string, and loading returns a new instance instead of filling this one.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

//xml
[XmlRoot("ownitem")]
public class OwnItem {
	[XmlAttribute("ownitemid")]
	public int OwnItemID;
	[XmlElement("playerid")]
	public int PlayerID;
	[XmlElement("itemid")]
	public int ItemID;
	[XmlElement("ownamount")]
	public int OwnAmount;
	
	public override string ToString() {
		return string.Format("[OwnItem: PlayerID={0}, ItemID={1}, OwnAmount={2}]",PlayerID, ItemID, OwnAmount);
	}

}

[XmlRoot("ownitemdata")]
public class OwnItemData
{
	[XmlArray("ownitems"),XmlArrayItem("ownitem")]
	public List<OwnItem> _ownitems;

	public OwnItemData() {
	}
	
	public void setDefaultData() {
		_ownitems = new List<OwnItem>();
		// Here OwnItemID and ItemID are equal and start at 1, unlike the zero-based IDs of the
		// mission list.
		_ownitems.Add(new OwnItem (){ OwnItemID = 1, PlayerID = 1, ItemID = 1, OwnAmount = 1});
		_ownitems.Add(new OwnItem (){ OwnItemID = 2, PlayerID = 1, ItemID = 2, OwnAmount = 1});
		_ownitems.Add(new OwnItem (){ OwnItemID = 3, PlayerID = 1, ItemID = 3, OwnAmount = 1});
	}

	public static OwnItemData LoadFromText(string text) 
	{
		var serializer = new XmlSerializer(typeof(OwnItemData));
		return serializer.Deserialize(new StringReader(text)) as OwnItemData;
	}
	public OwnItem findOwnItemById(int id) {
		for(int i=0;i<_ownitems.Count;i++) {
			// Linear search; null when no entry matches.
			if(_ownitems[i].OwnItemID==id) {
				return _ownitems[i];
			}
		}
		return null;
	}

	public string getPrintData() {
		string txt = string.Empty;
		for(int i=0;i<_ownitems.Count;i++) {
			// Each entry's ToString ends its own line, giving one line per item for the debug log.
			txt += _ownitems[i].ToString()+"\n";
		}
		return txt;
	}

	public void savePlayerPrefs() {
		XmlSerializer xs = new XmlSerializer(typeof(OwnItemData));
		MemoryStream memoryStream = new MemoryStream();
		xs.Serialize(memoryStream, this);
		string memoryStr = StreamToString(memoryStream);
		SecurePlayerPrefs.SetString("OwnItemDataSave", memoryStr,"OWNITEM_SAVE_KEY_PLACEHOLDER");
		PlayerPrefs.Save();
	}
	public OwnItemData loadPlayerPrefs() {
		string ownitemdatasave = SecurePlayerPrefs.GetString("OwnItemDataSave","OWNITEM_SAVE_KEY_PLACEHOLDER");
		XmlSerializer xss = new XmlSerializer(typeof(OwnItemData));
		return  (OwnItemData) xss.Deserialize(new StringReader(ownitemdatasave));
	}
	public static string StreamToString(Stream stream)
	{
		stream.Seek(0, SeekOrigin.Begin);
		StreamReader reader = new StreamReader(stream);
		return reader.ReadToEnd ();
	}
}
