/*
 * Plays a desktop .ogv video behind an NGUI play button. The first click starts init, which loads
 * the file named by ManagerVideo.url from StreamingAssets, shows it on the sibling Preview
 * UITexture and starts it with its audio on an AudioSource. Later clicks go to playDesktop, which
 * toggles video and audio together and swaps the sprite between "play" and "pause".
 */
using UnityEngine;
using System.Collections;
using System.IO;




public class PlayVideoDesktop : MonoBehaviour
{


    UITexture preview;
    MovieTexture movie;
    AudioSource audio;
    UISprite iconPlay;
    string filePathVideo;
    string nameVideo;
    bool loading;

    // Use this for initialization
    void OnEnable()
    {
        // A deactivation stops a running load, so a later click may load again.
        loading = false;
        // On the first enable OnEnable runs before Start, so iconPlay is still null and Reset is
        // skipped.
        if (iconPlay)
        {
            Reset();
        }



    }


    void Reset()
    {


        if (iconPlay)
        {


            iconPlay.spriteName = "play";


            // movie and audio stay null until init has loaded the file, hence these checks.
            if (movie)
                movie.Stop();


            if (audio)
                audio.Stop();

        }


    }

    IEnumerator init()
    {
        loading = true;

		filePathVideo = "file://"+ Path.Combine(Application.streamingAssetsPath, nameVideo + ".ogv");
        Debug.Log(filePathVideo);

        preview = transform.parent.Find("Preview").GetComponent<UITexture>();
		
		
		
        WWW www = new WWW(filePathVideo);
        yield return www;
		

		
        // An existing AudioSource is reused, otherwise one is added; playOnAwake is cleared so
        // sound starts only through playDesktop.
        audio = gameObject.GetComponent<AudioSource>();
        if (audio == null)
            audio = gameObject.AddComponent<AudioSource>();
            
        audio.playOnAwake = false;

        movie = www.movie;
         
		   
		// Polls once per frame, and only once the movie is ready are the texture and audio clip
		// assigned and playback started.
		while (!movie.isReadyToPlay){
            Debug.Log(movie.isReadyToPlay);
			yield return null;
        }
		

			preview.mainTexture = movie;
			audio.clip = movie.audioClip;
			
			playDesktop();
        
        
    }

    // Use this for initialization
    public void Start()
    {
        iconPlay = gameObject.GetComponent<UISprite>();
        nameVideo = this.GetComponent<ManagerVideo>().url;

    }


    public void OnClick()
    {
        

		// The first click loads and plays, and clicks while it loads are ignored. Later clicks
		// toggle playback.
		if(movie == null)
		{
			if(!loading)
				StartCoroutine(init());
		}
        else
            playDesktop();
        


    }


    public void Update()
    {
        // The icon reads "pause" only after playDesktop has started a loaded movie, so movie is
        // set here. When the movie has stopped on its own, both are stopped and the icon goes back
        // to "play".
        if (iconPlay.spriteName == "pause" && movie.isPlaying == false)
        {

            movie.Stop();
            audio.Stop();
            iconPlay.spriteName = "play";


            
        
        }
    }

    public void playDesktop()
    {
		Debug.Log (movie.isPlaying);
		
	 if(!movie.isPlaying){
			
                // A movie that is not ready is left alone, and the icon stays as it is.
                if (!movie.isReadyToPlay)
                    return;

              
                // Both are stopped before both are started, so video and audio are restarted as a
                // pair.
                movie.Stop();
               
                audio.Stop();

                movie.Play();
                audio.Play();

                iconPlay.spriteName = "pause";
           
			
		}
        
		else{
			movie.Stop();
           
            audio.Stop();

            iconPlay.spriteName = "play";
		}  

        
    }


    


}
