/*
 * Stores up to three name-and-score rows per stage and builds a ranked table for display. The
 * other members share the index array and countIndex filled by getCountDataOfStageId, so that call
 * comes first. findMinScoreDataOfStageId then sets minIndex, which the next addLeaderboard uses to
 * drop a row before appending the new one. getDataToShowLeaderboard consumes countIndex while
 * sorting. Only _leaderboards is serialized; the private fields are not.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

//xml

[XmlRoot("leaderboard")]
public class Leaderboard {

	[XmlAttribute("leaderboardid")]
	public int leaderboardid { get; set; }
	[XmlElement("stageid")]
	public int stageid { get; set; }
	[XmlElement("name")]
	public string name { get; set; }
	[XmlElement("score")]
	public int score { get; set; } 

	public override string ToString() {
		return string.Format("[Leaderboard: leaderboardid={0}, stageid={1}, name={2}, score={3}]", leaderboardid, stageid, name, score);
	}
	
	//stageid, name, score
}

[XmlRoot("leaderboarddata")]
public class LeaderboardData
{
	[XmlArray("leaderboards"),XmlArrayItem("leaderboard")]
	public List<Leaderboard> _leaderboards;
	private int countIndex;
	/// <summary>
	/// List positions of the current stage's rows; the fixed size of three caps the rows per stage.
	/// </summary>
	private int[] indexToPointLeaderboard = new int[3];
	/// <summary>
	/// -1 means no row is marked for removal.
	/// </summary>
	private int minIndex = -1;
	
	

	public LeaderboardData() {
	}
	
	public void setDefaultData() {
		_leaderboards = new List<Leaderboard>();
	
	}

	public int getCountDataOfStageId(int sid) {
		indexToPointLeaderboard = new int[3];
		countIndex=0;
		for(int i=0;i<_leaderboards.Count;i++) {
			if(_leaderboards[i].stageid==sid) {
					// A fourth matching row would write past the array and throw an
					// IndexOutOfRangeException.
					indexToPointLeaderboard[countIndex] = i;
					countIndex++;
			}
		}
		return countIndex;
	}

	public int findMinScoreDataOfStageId() {
		//min score
		
		minIndex = indexToPointLeaderboard[0];
		// Starts from the first matching row, so countIndex must be at least 1. For scores 50, 20,
		// 30 with countIndex 3, it returns 20 and leaves minIndex at the list position of the 20.
		int min = _leaderboards[indexToPointLeaderboard[0]].score;
		for(int i=1;i<countIndex;i++) {
			if(_leaderboards[indexToPointLeaderboard[i]].score<min) {
				// minIndex moves only for a full set of three; with fewer rows it stays at the
				// first row's position.
				if(countIndex == 3) {
					minIndex = indexToPointLeaderboard[i];
				}
				min = _leaderboards[indexToPointLeaderboard[i]].score;
			}
		}

		return min;
	}


	public void addLeaderboard(int sid,string aname, int  ascore) {
		//if count = 3, remove minscore
		if (minIndex != -1) {
			_leaderboards.RemoveAt(minIndex);
		}

		// Every row gets leaderboardid 0.
		_leaderboards.Add (new Leaderboard (){ leaderboardid = 0, stageid = sid,name = aname, score = ascore});
		// With three rows the new entry takes the last slot; otherwise it goes in the next free
		// slot. countIndex is left unchanged.
		if(countIndex == 3) {
			indexToPointLeaderboard[countIndex-1] = _leaderboards.Count-1;
		}
		else {
			indexToPointLeaderboard[countIndex] = _leaderboards.Count-1;
		}
		minIndex = -1;
	}
	
	void swap(int[] array,int positionA,int positionB) {
		int temp = array[positionA];
		array[positionA] = array[positionB];
		array[positionB] = temp;
	}
	/// <summary>
	/// Each pass moves the highest score to the end of the active range and decrements countIndex.
	/// Call getCountDataOfStageId again before reusing this data. The starting maximum is below
	/// every score, so each pass picks an entry even when the scores are 0 or less.
	/// </summary>
	public string[,] getDataToShowLeaderboard() {
	
		// Three rows of name and score text; rows beyond the stage's entries stay null.
		string[,] txt = new string[3,2];
		int row = 0; int column=0;
		// With countIndex 3 the loop runs twice (i=0 against 3, i=1 against 2) and stops at i=2
		// against 1, leaving one row for the step below. With 2 rows it runs once and leaves one;
		// with 1 row it runs once and leaves none.
		for(int i=0;i<countIndex;i++) {
			column=0;
			int closepoint=-1;
			int tempmax = int.MinValue;
			string tempname=string.Empty;
			for(int j=0;j<countIndex;j++) {
				// Strict greater-than keeps the earliest slot among equal scores.
				if(_leaderboards[indexToPointLeaderboard[j]].score>tempmax) {
					tempname = _leaderboards[indexToPointLeaderboard[j]].name;
					tempmax = _leaderboards[indexToPointLeaderboard[j]].score;
					closepoint = j;
				}
			}
			
			//swap 
			swap(indexToPointLeaderboard,closepoint,countIndex-1);
			
			countIndex--;
			txt[row,column] = tempname+string.Empty;
			txt[row,column+1] = tempmax+string.Empty;
			row++;
		}
		// The entry the loop left, if any, comes last.
		if(countIndex>0){
			txt[row,0] = _leaderboards[indexToPointLeaderboard[0]].name;
			txt[row,1] = _leaderboards[indexToPointLeaderboard[0]].score+string.Empty;			
		}
				
		return txt;
	}

	public string getPrintData() {
		string txt = string.Empty;
		for(int i=0;i<_leaderboards.Count;i++) {
			txt += _leaderboards[i].ToString()+"\n";
		}
		return txt;
	}

	public void savePlayerPrefs() {
		XmlSerializer xs = new XmlSerializer(typeof(LeaderboardData));
		MemoryStream memoryStream = new MemoryStream();
		xs.Serialize(memoryStream, this);
		string memoryStr = StreamToString(memoryStream);
		SecurePlayerPrefs.SetString("LeaderboardDataSave", memoryStr,"LEADERBOARD_SAVE_KEY_PLACEHOLDER");
		PlayerPrefs.Save();
	}
	public LeaderboardData loadPlayerPrefs() {
		string leaderboarddatasave = SecurePlayerPrefs.GetString("LeaderboardDataSave","LEADERBOARD_SAVE_KEY_PLACEHOLDER");
		XmlSerializer xss = new XmlSerializer(typeof(LeaderboardData));
		return  (LeaderboardData) xss.Deserialize(new StringReader(leaderboarddatasave));
	}
	public static string StreamToString(Stream stream)
	{
		stream.Seek(0, SeekOrigin.Begin);
		StreamReader reader = new StreamReader(stream);
		return reader.ReadToEnd ();
	}
}
