/*
 * Holds per-stage best results as an XML-serializable list of PlayStage records, persisted as one
 * XML string through SecurePlayerPrefs. Callers insert a record for a new stage and raise Score or
 * Gem separately for known ones. The constructor leaves the list null, so setDefaultData or a
 * successful load must come first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Security;
using UnityEngine;

[XmlRoot("playstagedata")]
public class PlayStageData
{
	[XmlArray("playstages"), XmlArrayItem("playstage")]
	public List<PlayStage> _playstages;

	public PlayStageData() {
	}

	public void setDefaultData() {
		_playstages = new List<PlayStage> ();
	}

	public void insertScoreGem(int playerid,int stageid,int score,int gem) {
		// The new id is the count before adding, so ids run 0, 1, 2 while nothing is removed.
		_playstages.Add (new PlayStage () {PlayStageID=_playstages.Count,PlayerID=playerid,StageID=stageid,Score=score,Gem=gem});
	}

	/// <summary>
	/// Overwrites every record with this StageID without comparing; the caller decides whether the
	/// value is higher.
	/// </summary>
	public void updateScore(int stageid,int score) {
		for (int i = 0; i < _playstages.Count; i++) {
			if(_playstages[i].StageID==stageid) {
				_playstages[i].Score=score;
			}
		}
	}

	public void updateGem(int stageid,int gem) {
		for (int i = 0; i < _playstages.Count; i++) {
			if(_playstages[i].StageID==stageid) {
				_playstages[i].Gem=gem;
			}
		}
	}

	public static PlayStageData LoadFromText(string text) {
		var serializer = new XmlSerializer(typeof(PlayStageData));
		return serializer.Deserialize(new StringReader(text)) as PlayStageData;
	}

	/// <summary>
	/// Returns the first record with this PlayStageID, or null when none matches.
	/// </summary>
	public PlayStage findPlayStageById(int id) {
		for (int i = 0; i < _playstages.Count; i++) {
			if(_playstages[i].PlayStageID==id) {
				return _playstages[i];
			}
		}
		return null;
	}

	public string getPrintData() {
		string str = string.Empty;
		for (int i = 0; i < _playstages.Count; i++) {
			str+= _playstages[i].ToString()+"\n";
		}
		return str;
	}

	/// <summary>
	/// Serializes this object to XML in memory, stores the text under PlayStageDataSave, then
	/// writes PlayerPrefs to disk.
	/// </summary>
	public void savePlayerPrefs() {
		var serializer = new XmlSerializer (typeof(PlayStageData));
		var stream = new MemoryStream ();
		serializer.Serialize (stream, this);
		string playstagedatasave = StreamToString (stream);
		SecurePlayerPrefs.SetString ("PlayStageDataSave", playstagedatasave, "PLAYSTAGE_SAVE_PASSWORD");
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Returns a new instance parsed from the stored text; this instance is left unchanged.
	/// </summary>
	public PlayStageData loadPlayerPrefs() {
		string playstagedatasave = SecurePlayerPrefs.GetString ("PlayStageDataSave", "PLAYSTAGE_SAVE_PASSWORD");
		var serializer = new XmlSerializer (typeof(PlayStageData));
		return serializer.Deserialize(new StringReader(playstagedatasave)) as PlayStageData;
	}
	
	/// <summary>
	/// Rewinds first, because Serialize leaves the position at the end and ReadToEnd would return
	/// nothing.
	/// </summary>
	public static string StreamToString(Stream stream) {
		stream.Seek(0, SeekOrigin.Begin);
		StreamReader reader = new StreamReader (stream);
		return reader.ReadToEnd ();
	}
}

[XmlRoot("playstage")]
public class PlayStage {
	[XmlAttribute("playstageid")]
	public int PlayStageID;
	
	[XmlElement("playerid")]
	public int PlayerID;
	
	[XmlElement("stageid")]
	public int StageID;
	
	[XmlElement("score")]
	public int Score;
	
	[XmlElement("gem")]
	public int Gem;
	
	public PlayStage() {
		
	}
	
	public override string ToString ()
	{
		return string.Format ("[PlayStage: PlayerID={0}, StageID={1}, Score={2}, Gem={3}]", this.PlayerID, this.StageID, this.Score, this.Gem);
	}
}
