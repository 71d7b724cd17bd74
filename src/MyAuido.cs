using UnityEngine;

// One sound: the AudioSource of its object, playing the clip Resources/Audio/AUDIO_NAME[type].
public class MyAuido : MonoBehaviour {

	//clip names by sound id; the clips are missing, so they load as nothing
	public static string[] AUDIO_NAME = new string[]{
		"fight_back", "menu_back", "clear_row", "clear_column", "button",
		"full_heal", "sound_6", "skill_full", "skill_5", "attack",
		"skill_3", "sound_11", "skill_7", "skill_6", "skill_4",
		"star", "tile_change", "skill_8", "skill_2", "blood_low",
		"lose", "win", "combo_1", "combo_2", "combo_3",
		"combo_4", "combo_5", "combo_6", "combo_voice_1", "combo_voice_2",
		"combo_voice_3", "combo_voice_4", "sound_32", "sound_33", "hammer",
		"sound_35", "bullet_hit"
	};

	private AudioSource audioSource;

	void Awake () {
		audioSource = this.GetComponent<AudioSource>();
	}

	public void SetAudioType(int type){
		audioSource.clip = Resources.Load<AudioClip>("Audio/" + AUDIO_NAME[type]);
	}

	public void Play(){
		if(!audioSource.isPlaying){
			audioSource.Play();
		}
	}

	public void PlayAgain(){
		audioSource.Stop();
		audioSource.Play();
	}

	public void Stop(){
		audioSource.Stop();
	}

	public void SetLoop(bool loop){
		audioSource.loop = loop;
	}

	public void SetVolumn(float v){
		audioSource.volume = v;
	}
}
