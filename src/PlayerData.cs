/*
 * Keeps player accounts as an XML-serializable list of Player records, saved and loaded as one XML
 * string through SecurePlayerPrefs under PlayerDataSave. Game code reads and changes the first
 * record directly, for example GameOver adding earned coins and gems, and then saves.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Security;
using UnityEngine;

[XmlRoot("playerdata")]
public class PlayerData
{
	[XmlArray("players"), XmlArrayItem("player")]
	public List<Player> _players;
	
	public PlayerData() {
	}
	
	public void setDefaultData() {
		_players = new List<Player>();
		// A fresh list gets a single guest record; its Id is Count+1 taken before adding, so it is
		// 1.
		_players.Add (new Player{
			Id=_players.Count+1, Username="guest",Password="guest",
			Email="guest@mail.example",Coin=0,Gem=0,LoginStatus=1});
	}
	
	public static PlayerData LoadFromText(string text) {
		var serializer = new XmlSerializer(typeof(PlayerData));
		return serializer.Deserialize(new StringReader(text)) as PlayerData;
	}
	
	/// <summary>
	/// Linear search with case-sensitive ordinal String.Equals; returns the first match, or null
	/// when none matches.
	/// </summary>
	public Player findPlayerByUsername(string username) {
		for (int i = 0; i < _players.Count; i++) {
			if(_players[i].Username.Equals(username)) {
				return _players[i];
			}
		}
		return null;
	}
	
	public string getPrintData() {
		string str = string.Empty;
		for (int i = 0; i < _players.Count; i++) {
			str+= _players[i].ToString()+"\n";
		}
		return str;
	}

	public void savePlayerPrefs() {
		var serializer = new XmlSerializer (typeof(PlayerData));
		var stream = new MemoryStream ();
		serializer.Serialize (stream, this);
		string playerdatasave = StreamToString (stream);
		SecurePlayerPrefs.SetString ("PlayerDataSave", playerdatasave, "PLAYER_SAVE_PASSWORD");
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Parses the stored text into a new instance rather than filling this one, so callers must use
	/// the return value.
	/// </summary>
	public PlayerData loadPlayerPrefs() {
		string playerdatasave = SecurePlayerPrefs.GetString ("PlayerDataSave", "PLAYER_SAVE_PASSWORD");
		var serializer = new XmlSerializer (typeof(PlayerData));
		return serializer.Deserialize(new StringReader(playerdatasave)) as PlayerData;
	}
	
	/// <summary>
	/// Seeks to the start since serializing leaves the stream at its end.
	/// </summary>
	public static string StreamToString(Stream stream) {
		stream.Seek(0, SeekOrigin.Begin);
		StreamReader reader = new StreamReader (stream);
		return reader.ReadToEnd ();
	}
}

/// <summary>
/// One account; each property maps to an XML child element except Id, which is written as an
/// attribute.
/// </summary>
[XmlRoot("player")]
public class Player
{
	[XmlAttribute("Id")]
	public int Id { get; set; }
	
	[XmlElement("username")]
	public string Username { get; set; }
	
	[XmlElement("password")]
	public string Password { get; set; }
	
	[XmlElement("email")]
	public string Email { get; set; }
	
	[XmlElement("coin")]
	public int Coin { get; set; }
	
	[XmlElement("gem")]
	public int Gem { get; set; }
	
	[XmlElement("loginstatus")]
	public int LoginStatus { get; set; }
	
	public Player(){}
	
	public override string ToString ()
	{
		return string.Format ("[Player: Id={0}, Username={1}, Password={2}, Email={3}, Coin={4}, Gem={5}, LoginStatus={6}]", Id, Username, Password, Email, Coin, Gem, LoginStatus);
	}
}
