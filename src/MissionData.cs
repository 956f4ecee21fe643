/*
 * Defines the mission catalogue and stores it as XML. setDefaultData builds four missions, each
 * with exactly one requirement set and the rest left at 0. Other code picks from _missions by
 * position and reads the requirements. Saving serializes the whole object under "MissionDataSave"
 * through SecurePlayerPrefs with a fixed key string; loading reads the same entry and returns a
 * new instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

//xml

[XmlRoot("mission")]
public class Mission {

	[XmlAttribute("missionid")]
	public int MissionID;
	[XmlElement("missionname")]
	public string MissionName;
	[XmlElement("missiondesc")]
	public string MissionDesc;
	[XmlElement("gemreq")]
	public int GemReq;
	[XmlElement("scorereq")]
	public int ScoreReq;
	[XmlElement("gamereq")]
	public int GameReq;
	[XmlElement("itemreq")]
	public int ItemReq;

	public override string ToString() {
		return string.Format("[Mission: MissionID={0}, MissionName={1}, MissionDesc={2}, GemReq={3},ScoreReq={4}, GameReq={5}, ItemReq={6}]", MissionID, MissionName, MissionDesc, GemReq, ScoreReq, GameReq, ItemReq);
	}
}

[XmlRoot("missiondata")]
public class MissionData
{
	[XmlArray("missions"),XmlArrayItem("mission")]
	public List<Mission> _missions;

	public MissionData() {
	}
	
	public void setDefaultData() {
		_missions = new List<Mission>();
		// IDs come from Count before each Add, so the four missions get 0 to 3 and each ID equals
		// its list position.
		_missions.Add(new Mission (){ MissionID = _missions.Count, MissionName = "-", MissionDesc = "-", GemReq = 10});
		_missions.Add(new Mission (){ MissionID = _missions.Count, MissionName = "-", MissionDesc = "-", ScoreReq = 100000});
		_missions.Add(new Mission (){ MissionID = _missions.Count, MissionName = "-", MissionDesc = "-", GameReq = 6});
		_missions.Add(new Mission (){ MissionID = _missions.Count, MissionName = "-", MissionDesc = "-", ItemReq = 10});
	}


	public static MissionData LoadFromText(string text) 
	{
		var serializer = new XmlSerializer(typeof(MissionData));
		return serializer.Deserialize(new StringReader(text)) as MissionData;
	}
	public Mission findMissionById(int id) {
		for(int i=0;i<_missions.Count;i++) {
			// Returns the first match or null; with default data this matches _missions[id] for
			// ids 0 to 3.
			if(_missions[i].MissionID==id) {
				return _missions[i];
			}
		}
		return null;
	}

	public string getPrintData() {
		string txt = string.Empty;
		for(int i=0;i<_missions.Count;i++) {
			txt += _missions[i].ToString()+"\n";
		}
		return txt;
	}

	public void savePlayerPrefs() {
		XmlSerializer xs = new XmlSerializer(typeof(MissionData));
		MemoryStream memoryStream = new MemoryStream();
		xs.Serialize(memoryStream, this);
		string memoryStr = StreamToString(memoryStream);
		SecurePlayerPrefs.SetString("MissionDataSave", memoryStr,"MISSION_SAVE_KEY_PLACEHOLDER");
		// Save forces pending preference writes to disk now.
		PlayerPrefs.Save();
	}
	public MissionData loadPlayerPrefs() {
		string missiondatasave = SecurePlayerPrefs.GetString("MissionDataSave","MISSION_SAVE_KEY_PLACEHOLDER");
		XmlSerializer xss = new XmlSerializer(typeof(MissionData));
		// Deserialize throws an InvalidOperationException when the stored text is not a valid
		// missiondata document, including the empty string returned for a missing entry.
		return  (MissionData) xss.Deserialize(new StringReader(missiondatasave));
	}
	public static string StreamToString(Stream stream)
	{
		stream.Seek(0, SeekOrigin.Begin);
		StreamReader reader = new StreamReader(stream);
		return reader.ReadToEnd ();
	}

}
