/*
 * Singleton holder for the best score, stored through the base file mechanism. getInstance lazily
 * creates an instance and replaces it with what load returns. load resets the score to zero and
 * saves when the file cannot be opened or deserialized. In the second case it returns itself. save
 * writes the file, then reloads the static instance from disk.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

[Serializable]
public class PlayerData : PersistentData {
	private static PlayerData instance;

	public int bestScore;
	
	public override PersistentData load(){
		BinaryFormatter bf = new BinaryFormatter();
		
		PersistentData data = null;
		
		FileStream file;
		
		try
		{
			Debug.Log ("opening existing persistent player data");
			file	= File.Open (Application.persistentDataPath + "/" + fileName, FileMode.Open);
		}
		catch(Exception)
		{	
			Debug.Log ("creating new persistent level data");
			init();
			save ();
			file = File.Open (Application.persistentDataPath + "/" + fileName, FileMode.Open);
		}
		
		Debug.Log ("Persistent data file = " + Application.persistentDataPath + "/" + fileName);
		try
		{
			data	= (PersistentData)bf.Deserialize(file);
		}
		catch(Exception)
		{
			file.Close();
			init();
			save ();
			data = this;
		}
		
		file.Close();
		
		return data;
	} 
	
	public override void save() {
		base.save();
		
		reload();
	}
	
	public void reload() {
		instance = new PlayerData();
		// load returns a new deserialized object, so the static reference is replaced with it
		// rather than kept on the empty one.
		instance = instance.load () as PlayerData;
	}
	
	private void init(){
		bestScore = 0;
	}
	
	public static PlayerData getInstance() {
		if ( instance == null) {
			instance =  new PlayerData();
			instance	= instance.load() as PlayerData;
		}
		
		return instance;
	} 
} 
