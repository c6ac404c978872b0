/*
 * Keeps one object alive across scene loads that holds health and experience and stores them in a
 * small binary file in the persistent data folder. Save writes the two floats in order, and Load
 * reads them back in the same order only when that file exists.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
class PlayerData {
	public float f_health;
	public float f_experience;	
}

public class TTT : MonoBehaviour
{
	public static GameObject GObj_control;
	
	public float f_health;
	public float f_experience;


	void Awake ()
	{
		// The first instance claims the static slot and survives scene loads; any later copy
		// destroys its own object.
		if (GObj_control == null) {
			DontDestroyOnLoad(this.gameObject);
			GObj_control = this.gameObject;
		} else if (GObj_control != this){
			Destroy (gameObject);
		}
	}

	public void Save () {
		
		FileStream file = File.Create (Application.persistentDataPath + "/playerInfo.dat");
		BinaryWriter writer = new BinaryWriter (file);
		
		PlayerData data = new PlayerData ();
		
		data.f_health		= f_health;
		data.f_experience	= f_experience;
		
		writer.Write (data.f_health);
		writer.Write (data.f_experience);
		writer.Close ();
		file.Close ();
		
	}
	
	public void Load () {
		
		if (File.Exists (Application.persistentDataPath + "/playerInfo.dat")) {
			
			FileStream file = File.Open (Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
			BinaryReader reader = new BinaryReader (file);
			
			PlayerData data = new PlayerData ();
			data.f_health		= reader.ReadSingle ();
			data.f_experience	= reader.ReadSingle ();
			reader.Close ();
			file.Close();
			
			f_health 	= data.f_health;
			f_experience= data.f_experience;
		}
		
	}
}
