using UnityEngine;
using System.Collections.Generic;

// The app's service: plays sounds and music, reads narration lines aloud, finds the resources
// of the current language and records achievements. It starts the store when the app starts.
public class Toolbox : Singleton<Toolbox>
{
	public LanguageIDs language = LanguageIDs.en;
	public bool voiceOn = true;						// narration on
	public AudioSource musicAudioSource;

	AudioSource readAudioSource;					// the narration line being read
	List<AudioSource> soundSources = new List<AudioSource> ();
	HashSet<AchievementIDs> achievements = new HashSet<AchievementIDs> ();
	Dictionary<string, string[]> strings;			// Strings.txt rows by id; "id" is the header

	void Awake ()
	{
		musicAudioSource = gameObject.AddComponent<AudioSource> ();
		musicAudioSource.loop = true;
		readAudioSource = gameObject.AddComponent<AudioSource> ();
		Soomla.Store.LocalStoreInfo.Init ();
	}

	public AudioSource PlaySound (SoundAsset asset, float delay = 0f)
	{
		if (asset == null) return null;
		AudioSource source = soundSources.Find (s => !s.isPlaying);
		if (source == null)
		{
			source = gameObject.AddComponent<AudioSource> ();
			soundSources.Add (source);
		}
		source.clip = asset.clip;
		source.volume = asset.volume;
		source.loop = false;
		source.PlayDelayed (asset.delay + delay);
		return source;
	}

	public void ReadSound (SoundIDs id, float delay = 0f)
	{
		if (id == SoundIDs.none) return;
		readAudioSource.Stop ();
		readAudioSource.clip = Resources.Load<AudioClip> (GetResourceSoundPath (id));
		readAudioSource.PlayDelayed (delay);
	}

	public void StopRead ()
	{
		readAudioSource.Stop ();
	}

	public void PauseRead ()
	{
		readAudioSource.Pause ();
	}

	public string GetResourceImagePath (ImageIDs id)
	{
		return "Images/" + language + "/" + id;
	}

	public string GetResourceAnimPath (AnimIDs id)
	{
		return "Anims/" + language + "/" + id;
	}

	public string GetResourceSoundPath (SoundIDs id)
	{
		return "Sounds/" + language + "/" + id;
	}

	// The text of id in the current language (Strings.txt: tab-separated, header "id" then the languages).
	public string GetResourceString (StringIDs id)
	{
		if (strings == null)
		{
			strings = new Dictionary<string, string[]> ();
			foreach (string line in Resources.Load<TextAsset> ("Strings").text.Split ('\n'))
			{
				string[] row = line.TrimEnd ('\r').Split ('\t');
				strings[row[0]] = row;
			}
		}
		int column = System.Array.IndexOf (strings["id"], language.ToString ());
		string[] texts;
		if (column > 0 && strings.TryGetValue (id.ToString (), out texts) && column < texts.Length)
			return texts[column];
		return id.ToString ();
	}

	public void UnlockAchievement (AchievementIDs id)
	{
		if (achievements.Add (id))
			Debug.Log ("Achievement unlocked: " + id);
	}
}
