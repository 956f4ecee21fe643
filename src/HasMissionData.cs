/*
 * Keeps the missions assigned to the player, with their progress counters, and stores them as XML.
 * setDefaultData only creates an empty list; addMissionToPlayer then appends an entry carrying a
 * mission's ID and stamped with today's date. Saving serializes the whole object and stores it
 * under "HasMissionDataSave" through SecurePlayerPrefs with a fixed key string. Loading reads it
 * back the same way into a new instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

//xml

[XmlRoot("hasmission")]
public class HasMission {

	[XmlAttribute("hasmissionid")]
	public int HasMissionID;
	[XmlAttribute("playerid")]
	public int PlayerID;
	[XmlAttribute("missionid")]
	public int MissionID;
	[XmlAttribute("status")]
	public int Status;
	[XmlAttribute("missiondate")]
	public string MissionDate;
	[XmlElement("hasgem")]
	public int HasGem;
	[XmlElement("hasscore")]
	public int HasScore;
	[XmlElement("hasgame")]
	public int HasGame;
	[XmlElement("hasitem")]
	public int HasItem;

	public override string ToString() {
		return string.Format("[HasMission: PlayerID={0}, MissionID={1}, Status={2}, MissionDate={3},HasGem={4}, HasScore={5}, HasGame={6}, HasItem={7}]", PlayerID, MissionID, Status, MissionDate, HasGem, HasScore, HasGame, HasItem);
	}

}

[XmlRoot("hasmissiondata")]
public class HasMissionData
{
	[XmlArray("hasmissions"),XmlArrayItem("hasmission")]
	public List<HasMission> _hasmissions;

	public HasMissionData() {
	}
	
	public void setDefaultData() {
		_hasmissions = new List<HasMission>();
	}
	public void addMissionToPlayer(Mission _mission) {
		// Only PlayerID, MissionID and MissionDate are set. Status and the four counters start at
		// 0, and HasMissionID stays 0 for every entry, so findHasMissionById(0) returns the first
		// one.
		_hasmissions.Add(new HasMission (){PlayerID = 1,MissionID = _mission.MissionID, MissionDate = System.DateTime.Today.ToString("d") });
	}

	public static HasMissionData LoadFromText(string text) 
	{
		var serializer = new XmlSerializer(typeof(HasMissionData));
		return serializer.Deserialize(new StringReader(text)) as HasMissionData;
	}
	public HasMission findHasMissionById(int id) {
		for(int i=0;i<_hasmissions.Count;i++) {
			if(_hasmissions[i].HasMissionID==id) {
				return _hasmissions[i];
			}
		}
		return null;
	}

	public string getPrintData() {
		string txt = string.Empty;
		for(int i=0;i<_hasmissions.Count;i++) {
			txt += _hasmissions[i].ToString()+"\n";
		}
		return txt;
	}

	public void savePlayerPrefs() {
		XmlSerializer xs = new XmlSerializer(typeof(HasMissionData));
		MemoryStream memoryStream = new MemoryStream();
		xs.Serialize(memoryStream, this);
		string memoryStr = StreamToString(memoryStream);
		SecurePlayerPrefs.SetString("HasMissionDataSave", memoryStr,"HASMISSION_SAVE_KEY_PLACEHOLDER");
		// PlayerPrefs.Save writes pending preference changes to disk straight away.
		PlayerPrefs.Save();
	}
	public HasMissionData loadPlayerPrefs() {
		// Reads with the same name and key string that savePlayerPrefs writes with.
		string hasmissiondatasave = SecurePlayerPrefs.GetString("HasMissionDataSave","HASMISSION_SAVE_KEY_PLACEHOLDER");
		XmlSerializer xss = new XmlSerializer(typeof(HasMissionData));
		return  (HasMissionData) xss.Deserialize(new StringReader(hasmissiondatasave));
	}
	public static string StreamToString(Stream stream)
	{
		stream.Seek(0, SeekOrigin.Begin);
		StreamReader reader = new StreamReader(stream);
		return reader.ReadToEnd ();
	}
}
