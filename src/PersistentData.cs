/*
 * Base for save data that BinaryFormatter writes to Application.persistentDataPath, in a file
 * named after the runtime subclass. load opens that file, and if opening throws, it first saves
 * the current object to create the file. It then deserializes and returns a separate object rather
 * than filling this one.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

[Serializable]
public class PersistentData {
	protected string fileName;
	
	protected PersistentData(){
		fileName = GetType().Name + ".dat";
	}
	
	public virtual void save(){
		BinaryFormatter bf = new BinaryFormatter();
		
		FileStream file = File.Create (Application.persistentDataPath + "/" + fileName);
		
		bf.Serialize(file, this);
		
		file.Close();
	}
	
	public virtual PersistentData load(){
		BinaryFormatter bf = new BinaryFormatter();
		
		PersistentData data = null;
		
		FileStream file;
		
		try
		{
			file	= File.Open (Application.persistentDataPath + "/" + fileName, FileMode.Open);
		}
		catch (Exception ex)
		{	
			Debug.Log(ex.Message);
			
			save();
			
			file = File.Open (Application.persistentDataPath + "/" + fileName, FileMode.Open);
		}
		
		
		data	= (PersistentData)bf.Deserialize(file);
		
		file.Close();
		
		return data;
	} 
}
