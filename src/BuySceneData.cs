/*
 * Holds the list of scene purchase records and moves it to and from XML. setDefaultData or a load
 * must give _buyscenes a list before insert, find or print are used. savePlayerPrefs serializes
 * the whole object and stores the text under "BuySceneDataSave" in plain PlayerPrefs.
 * loadPlayerPrefs reads that text back and returns a new instance rather than filling this one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

//xml
[XmlRoot("buyscene")]
public class BuyScene {
	[XmlAttribute("buysceneid")]
	public int BuySceneID;
	[XmlElement("playerid")]
	public int PlayerID;
	[XmlElement("sceneid")]
	public int SceneID;
	[XmlElement("buydate")]
	public string BuyDate;

	public override string ToString() {
		return string.Format("[BuyScene: PlayerID={0}, SceneID={1}, BuyDate={2}]", PlayerID, SceneID, BuyDate);
	}
}

[XmlRoot("buyscenedata")]
public class BuySceneData
{
	[XmlArray("buyscenes"),XmlArrayItem("buyscene")]
	public List<BuyScene> _buyscenes;

	public BuySceneData() {
	}
	
	public void setDefaultData() {
		_buyscenes = new List<BuyScene>();
		// The first record gets ID 0, because the list is still empty when Count is read.
		_buyscenes.Add(new BuyScene (){ BuySceneID = _buyscenes.Count, PlayerID = 1, SceneID = 2, BuyDate = string.Empty});
	}

	public void insertBuyScene(int playerid, int sceneid, string buydate) {
		// IDs follow the list length, so after the default record the next inserts get 1, 2 and so
		// on.
		_buyscenes.Add(new BuyScene (){ BuySceneID = _buyscenes.Count, PlayerID = playerid, SceneID = sceneid, BuyDate = buydate});
	}

	public static BuySceneData LoadFromText(string text) 
	{
		var serializer = new XmlSerializer(typeof(BuySceneData));
		// Malformed text or a different root element makes Deserialize throw an
		// InvalidOperationException.
		return serializer.Deserialize(new StringReader(text)) as BuySceneData;
	}
	public BuyScene findBuySceneById(int id) {
		for(int i=0;i<_buyscenes.Count;i++) {
			// Returns the first match; null when no record has that ID.
			if(_buyscenes[i].BuySceneID==id) {
				return _buyscenes[i];
			}
		}
		return null;
	}

	public string getPrintData() {
		string txt = string.Empty;
		for(int i=0;i<_buyscenes.Count;i++) {
			txt += _buyscenes[i].ToString()+"\n";
		}
		return txt;
	}

	public void savePlayerPrefs() {
		XmlSerializer xs = new XmlSerializer(typeof(BuySceneData));
		MemoryStream memoryStream = new MemoryStream();
		xs.Serialize(memoryStream, this);
		// StreamToString rewinds the stream first, because Serialize leaves the position at the
		// end.
		string memoryStr = StreamToString(memoryStream);
		PlayerPrefs.SetString ("BuySceneDataSave", memoryStr);
		PlayerPrefs.Save();
	}
	public BuySceneData loadPlayerPrefs() {
		string buyscenedatasave = PlayerPrefs.GetString("BuySceneDataSave");
		XmlSerializer xss = new XmlSerializer(typeof(BuySceneData));
		// A missing key yields an empty string, which Deserialize rejects with an exception.
		return  (BuySceneData) xss.Deserialize(new StringReader(buyscenedatasave));
	}
	public static string StreamToString(Stream stream)
	{
		stream.Seek(0, SeekOrigin.Begin);
		StreamReader reader = new StreamReader(stream);
		return reader.ReadToEnd ();
	}
}
