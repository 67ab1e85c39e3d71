/*
 * Plays background music that survives scene loads. It starts on track 0. Setting fadeOutReady
 * fades that track out, and at volume 0.1 it switches to track 1, fades it in and starts a timed
 * chain through tracks 0 to 3. Setting dead fades out again and then plays track 4. Each phase has
 * its own volume field.
 */
using UnityEngine;
using System.Collections;

public class GJMusic : MonoBehaviour {
	
	public AudioClip intro;
	public AudioClip slow1;
	public AudioClip[] track;
	public int currentTrack = 0;
	public bool dead = false;
	public GameObject player;
	public bool followPlayer = false;
	public float audio1Volume = 1.0f;
	public float audio2Volume = 0.0f;
	public float audio3Volume = 0.0f;
	public bool track2Playing = false;
	public bool fadeOutReady = false;
	
	public void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	public void Start() {
        audio.clip = track[0];
        audio.Play();       
    }
    
    public void Update()
    {	
    	if(fadeOutReady)
    	{
    		fadeOut();
    	}
    	// track2Playing makes the switch to track 1 and its timer chain start only once, while
    	// fadeIn keeps raising the volume every frame until death.
    	if(audio1Volume <= 0.1f)
		{
			if(track2Playing == false)
			{
				track2Playing = true;
				audio.clip = track[1];
		        audio.Play();
		        currentTrack = 1;
                StartCoroutine(songWait());   
			}
    		fadeIn();
		}
		// On death it fades out, then plays track 4 once, so track must have at least five entries.
		if(dead == true)
		{
			fadeOut2();
			if(audio2Volume <= 0.1f)
			{
				if(currentTrack != 4)
				{
					audio.clip = track[4];
			        audio.Play();
			        currentTrack = 4;
				}
				fadeIn2();
			}
		}
    }
    
    public void fadeIn()
	{
		if(audio2Volume < 1.0f && dead == false)
		{
			// The volume rises at 0.2 per second, so going from 0 to 1 takes about five seconds.
			audio2Volume += 0.2f*Time.deltaTime;
			audio.volume = audio2Volume;
		}
	}
	public void fadeOut() 
	{
		if(audio1Volume > 0.1f)
		{
			audio1Volume -= 0.2f*Time.deltaTime;
			audio.volume = audio1Volume;
		}
	}
	public void fadeIn2()
	{
		if(audio3Volume < 1.0f)
		{
			audio3Volume += 0.2f*Time.deltaTime;
			audio.volume = audio3Volume;
		}
	}
	public void fadeOut2() 
	{
		if(audio2Volume > 0.1f)
		{
			audio2Volume -= 0.2f*Time.deltaTime;
			audio.volume = audio2Volume;
		}
	}
    /// <summary>
    /// Waits a fixed time for tracks 0 to 3 (60, 65, 158 and 65 seconds), then advances. Track 4
    /// has no wait.
    /// </summary>
    public IEnumerator songWait()
    {
    	if(currentTrack == 0)
    	{
    		yield return new WaitForSeconds(60);
    	}
    	if(currentTrack == 1)
    	{
    		yield return new WaitForSeconds(65);
		}
    	if(currentTrack == 2)
    	{
    		yield return new WaitForSeconds(158);
    	}
    	if(currentTrack == 3)
    	{
    		yield return new WaitForSeconds(65);
    	}
    	autoSwitchSongs();
    }
    public void autoSwitchSongs()
    {
    	currentTrack += 1;
    	// The cycle wraps after track 3, so it runs 0, 1, 2, 3, 0 and never selects track 4.
    	if (currentTrack >= 4)
    	{
    		currentTrack = 0;
    	}
    	audio.clip = track[currentTrack];
        audio.Play();       
                StartCoroutine(songWait());
    }
    
}
