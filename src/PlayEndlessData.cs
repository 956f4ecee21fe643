/*
 * Records endless-mode scores per stage and stores them as XML. setDefaultData creates two rows
 * for player 1, for stages 0 and 1, each with score 0. insertScore appends rows, and updateScore
 * overwrites the score of every row for a stage. Saving and loading use SecurePlayerPrefs under
 * "PlayEndlessDataSave" with a fixed key string, and loading returns a fresh instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

//xml
[XmlRoot("playendless")]
public class PlayEndless
{
	[XmlAttribute("playendlessid")]
	public int PlayEndlessID;
	[XmlElement("playerid")]
	public int PlayerID;
	[XmlElement("stageid")]
	public int StageID;
	[XmlElement("score")]
	public int Score;

	public override string ToString() {
		return string.Format("[PlayEndless: PlayerID={0}, StageID={1}, Score={2}]", PlayerID, StageID, Score);
	}
}

[XmlRoot("playendlessdata")]
public class PlayEndlessData
{
	[XmlArray("playendlesses"),XmlArrayItem("playendless")]
	public List<PlayEndless> _playendlesses;

	public PlayEndlessData() {
	}
	
	public void setDefaultData() {
		_playendlesses = new List<PlayEndless>();
		// StageID and Score are left at 0, so this row is the stage 0 entry.
		_playendlesses.Add(new PlayEndless (){ PlayEndlessID = 1, PlayerID = 1 });
		_playendlesses.Add(new PlayEndless (){ PlayEndlessID = 2, PlayerID = 1, StageID = 1 });
	}
	
	/// <summary>
	/// The ID is one past the list length before adding, as the default rows count from 1.
	/// </summary>
	public void insertScore(int playerid, int stageid, int score) {
		// After the two default rows Count is 2, so the next row gets ID 3.
		_playendlesses.Add(new PlayEndless (){ PlayEndlessID = _playendlesses.Count+1, PlayerID = playerid, StageID = stageid, Score = score});
	}

	public void updateScore(int stageid, int score) {
		for(int i=0;i<_playendlesses.Count;i++) {
			// Every row with this stage is overwritten, not only the first, and the new score
			// replaces the old one even if it is lower. No row is added when the stage is missing.
			if(_playendlesses[i].StageID==stageid) {
				_playendlesses[i].Score=score;
			}
		}
	}
	
	public static PlayEndlessData LoadFromText(string text) 
	{
		var serializer = new XmlSerializer(typeof(PlayEndlessData));
		return serializer.Deserialize(new StringReader(text)) as PlayEndlessData;
	}
	public PlayEndless findPlayEndlessById(int id) {
		for(int i=0;i<_playendlesses.Count;i++) {
			// Returns the first match or null.
			if(_playendlesses[i].PlayEndlessID==id) {
				return _playendlesses[i];
			}
		}
		return null;
	}

	public string getPrintData() {
		string txt = string.Empty;
		for(int i=0;i<_playendlesses.Count;i++) {
			txt += _playendlesses[i].ToString()+"\n";
		}
		return txt;
	}

	public void savePlayerPrefs() {
		XmlSerializer xs = new XmlSerializer(typeof(PlayEndlessData));
		MemoryStream memoryStream = new MemoryStream();
		xs.Serialize(memoryStream, this);
		string memoryStr = StreamToString(memoryStream);
		SecurePlayerPrefs.SetString("PlayEndlessDataSave", memoryStr,"PLAYENDLESS_SAVE_KEY_PLACEHOLDER");
		// Save writes pending preference changes to disk immediately.
		PlayerPrefs.Save();
	}
	public PlayEndlessData loadPlayerPrefs() {
		string playendlessdatasave = SecurePlayerPrefs.GetString("PlayEndlessDataSave","PLAYENDLESS_SAVE_KEY_PLACEHOLDER");
		XmlSerializer xss = new XmlSerializer(typeof(PlayEndlessData));
		return  (PlayEndlessData) xss.Deserialize(new StringReader(playendlessdatasave));
	}
	public static string StreamToString(Stream stream)
	{
		stream.Seek(0, SeekOrigin.Begin);
		StreamReader reader = new StreamReader(stream);
		return reader.ReadToEnd ();
	}
}
