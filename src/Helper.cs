using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

public static  class Helper {

    // Helper - Helper class s!. 


    // Convert seconds for better readability
	public static string SecondsToTime(float seconds)
	{
		int secondsOfMinute = (int)seconds % 60;
		// The int casts drop the fraction, e.g. 125.37 gives 2 minutes, 5 seconds and a fraction
		// of 0.37.
		int minutes = (int)seconds / 60;
		float fraction = seconds - (int)seconds;

		return string.Format("{0:0}:{1:00}{2:.00}", minutes, secondsOfMinute, fraction);
	}
	

    // Uses BinaryFormatter to serialize data (list) into base 64 string 
	public static String SerializeData(object DataToSerialize)
	{
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		bf.Serialize(ms, DataToSerialize);
		// Only the bytes written, not the whole internal buffer.
		return System.Convert.ToBase64String(ms.ToArray());
	}
	

    // Uses BinaryFormatter to deserialize data (list) from base64 string from PlayerPrefs
	public static SortedList DeserializeData(string PlayerPrefName)
	{
		string szData = PlayerPrefs.GetString(PlayerPrefName);
		if (!String.IsNullOrEmpty(szData))
		{
			BinaryFormatter bf = new BinaryFormatter();
			MemoryStream ms = new MemoryStream(System.Convert.FromBase64String(szData));
			// Data that isn't valid base64 or a SortedList throws here; nothing is caught.
			return (SortedList)bf.Deserialize(ms);
		}

		return GenNewList();
	}
	

    // Returns a new empty list
	private static SortedList GenNewList()
	{
		return new SortedList();
	}

}
