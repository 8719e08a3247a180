using UnityEngine;


/// <summary>
/// source2 plays the effects and the horn, and source1 plays the radio.
/// </summary>
public class SoundManager : MonoBehaviour 
{
	public AudioSource source1, source2;
	public AudioClip buttonclick, HornSoundclip,hurrahSound;
    public AudioClip signalClip;
    public AudioClip[] radiosounds;
    int count;
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ButtonClickSound()
	{
		source2.PlayOneShot (buttonclick);
	}

	public void HornSound()
	{
		source2.clip = HornSoundclip;
		source2.Play ();
	}

	/// <summary>
	/// Stop cuts the horn, which HornSound starts with Play: it would not cut a PlayOneShot.
	/// </summary>
	public void HornSoundoff()
	{
		source2.clip = HornSoundclip;
		source2.Stop();
	}
    public void signalBlinkSounds()
    {
        source2.PlayOneShot(signalClip);
    }

	/// <summary>
	/// Once past the last clip, one press only resets count and plays nothing. The next press plays
	/// clip 0.
	/// </summary>
	public void RadioSounds()
	{
		if(count < radiosounds.Length)
		{
		source1.clip = radiosounds[count];
		source1.Play();
		count++;
		}
		else
		{
			count = 0;
		}
	}

	public void ChildHurrah()
	{
		source2.PlayOneShot(hurrahSound);
	}
}
