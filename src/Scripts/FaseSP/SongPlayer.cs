/*
 * Drives song playback on this object's audio source and tells GuitarGameplay when the song ends.
 * SmoothAudioTime advances by frame time while playing and snaps back to audio.time when it drifts
 * more than 0.1 s. SetSong sets it to a negative lead-in, and Play turns that lead-in into a
 * delayed audio start. When there is no ObjMP object, Update also scales a progress bar and a goal
 * bar up to 538 units. Escape, focus loss and app pause all pause the song, and Lento and Normal
 * switch bullet time on and off.
 */
using UnityEngine;
using System.Collections;

public class SongPlayer : MonoBehaviour {

	public SongData Song;
	protected float SmoothAudioTime;
	protected bool AudioStopEventFired;
	protected bool WasPlaying;
	protected bool IsSongPlaying;
	
	private GameObject barraMusica;
	private GameObject barraMeta;
	public int atingiu;
	private int particula;
	public somaPontos pontos;
	
	public int numNotas;
	private float meta;
	
	public AudioClip audioClip;
	
	private int pausado;
	
	void Start () {
		numNotas = Song.Notes.Count;
		
		pontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		
		// The bars are looked up only outside multiplayer, and Update and OnSongStopped test the
		// same condition before touching them.
		if(!GameObject.Find("ObjMP")){
			barraMusica = GameObject.Find("BarraMusica");
			barraMeta = GameObject.Find("BarraMeta");
		}
	}
	
	void Update () {
	
		if(IsPlaying())
		{
			AudioStopEventFired = false;
			WasPlaying = true;
			UpdateSmoothAudioTime();
		}
		
		if(!GameObject.Find("ObjMP")){
			if (Song != null){
				// The progress bar width is audio.time*538/clip length, so 60 s into a 120 s clip
				// gives 269. The goal bar width is score*538/skill, so it reaches full width when
				// the score equals skill.
				if(barraMusica.transform.localScale.x < 538){
					barraMusica.transform.localScale = new Vector3(audio.time*538f/audio.clip.length,8,1);
					barraMeta.transform.localScale = new Vector3(gameObject.GetComponent<GuitarGameplay>().GetScore()*538f/pontos.skill,8,1);
				}
			}
			
			// The particula flag makes the effect, the tint and venceu fire only on the first
			// frame the goal bar overflows. The bar is then clamped to full width.
			if(barraMeta.transform.localScale.x > 538f){
				if(particula == 0){
					StartCoroutine("tocaParticula");
					barraMeta.GetComponent<UISprite>().color = new Color (1f,0.5f,0.5f,1f);
					particula = 1;
					gameObject.GetComponent<GuitarGameplay>().venceu = 1;
				}
				barraMeta.transform.localScale = new Vector3(538f,8,1);
			}
		}
		
		//Pause de teste PC
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// pausado toggles each press; PlayPause at scale 1 shows the pause overlay and at
			// scale 0 hides it.
			if(pausado == 0){
				Pause();
				GameObject.Find("PlayPause").transform.localScale = new Vector3 (1f,1f,1f);
				pausado = 1;
			}else{
				Play();
				GameObject.Find("PlayPause").transform.localScale = new Vector3 (0f,0f,0f);
				pausado = 0;
			}
		}
	}
	
	IEnumerator tocaParticula(){
		// The emitter is on for a single frame, giving one burst.
		GameObject.Find("FlameBarra").particleEmitter.emit = true;
		yield return null;
		GameObject.Find("FlameBarra").particleEmitter.emit = false;
		GameObject.Find("Topo").GetComponent<AudioSource>().Play();
		
		iTween.ScaleTo(GameObject.Find("Pontos"),iTween.Hash("scale",new Vector3(35f,35f,1),"time",0.5f,"loopType","pingPong"));
		
	}
	
	protected void OnSongStopped()
	{
		if(!GameObject.Find("ObjMP")){
			barraMusica.transform.localScale = new Vector3 (538,8,1);
		}
		if (!audio.clip){
			return;
		}
		// The song counts as over when the audio time reaches the clip length, or when it is back
		// at 0 after having played. atingiu becomes 1 if the score reached skill, and it is passed
		// to OnSongFinished.
		if(audio.time == audio.clip.length || (WasPlaying && audio.time == 0.0f))
		{
			IsSongPlaying = false;
			if(!GameObject.Find("ObjMP")){
				if(gameObject.GetComponent<GuitarGameplay>().GetScore() >= pontos.skill){
					atingiu = 1;
					iTween.AudioTo(GameObject.Find("Topo"),iTween.Hash("audiosource",GameObject.Find("Topo").GetComponent<AudioSource>(),"volume",0,"time",1));
				}
			}
 			gameObject.GetComponent<GuitarGameplay>().OnSongFinished(atingiu);
		}
	}
	
	protected void UpdateSmoothAudioTime()
	{
		SmoothAudioTime += Time.deltaTime;
		if (SmoothAudioTime >= audio.clip.length)
		{
			SmoothAudioTime = audio.clip.length;
			OnSongStopped();
		}
 
		if (IsSmoothAudioTimeOff())
		{
			CorrectSmoothAudioTime();
		}
	}
 
	protected bool IsSmoothAudioTimeOff()
	{
		// A negative value means the lead-in before the audio starts, where audio.time is not
		// comparable, so no correction is made.
		if (SmoothAudioTime < 0.0f)
		{
			return false;
		}
		return Mathf.Abs(SmoothAudioTime - audio.time) > 0.1f;
	}
 
	protected void CorrectSmoothAudioTime()
	{
		SmoothAudioTime = audio.time;
	}
 
	public void Play()
	{
		pausado = 0;
		IsSongPlaying = true;
		// A negative SmoothAudioTime delays the audio by its absolute value; an offset of 2 beats
		// at 120 bpm gives -1 s, so the audio starts one second later.
		if (SmoothAudioTime < 0.0f)
		{
			StartCoroutine(PlayDelayed(Mathf.Abs(SmoothAudioTime)));
		}
		else
		{
			audio.Play();
			SmoothAudioTime = audio.time;		
		}
	}
	
	/// <summary>
	/// Regaining focus does nothing; only losing it pauses and shows the overlay.
	/// </summary>
	void OnApplicationFocus(bool hasFocus){
		if (hasFocus){
			return;
		}
		pausado = 1;
		Pause();
        GameObject.Find("PlayPause").transform.localScale = new Vector3 (1f,1f,1f);
	}
	
	/// <summary>
	/// The pause argument is not checked, so this pauses on every call; resuming is left to Play or
	/// Despausa.
	/// </summary>
	void OnApplicationPause(bool pause){
		pausado = 1;
		Pause();
        GameObject.Find("PlayPause").transform.localScale = new Vector3 (1f,1f,1f);
	}
 
	protected IEnumerator PlayDelayed(float delay)
	{
		yield return new WaitForSeconds(delay);
		audio.Play();
	}
 
	public void Pause()
	{
		IsSongPlaying = false;
		audio.Pause();
	}
	
	/// <summary>
	/// Unlike Play, this resumes the audio at once with no lead-in check and leaves pausado
	/// unchanged.
	/// </summary>
	public void Despausa()
	{
		IsSongPlaying = true;
		audio.Play();	
	}
	
	public void Stop()
	{
		audio.Stop();
		// Clearing WasPlaying stops OnSongStopped from treating an audio time of 0 as the end of
		// the song.
		WasPlaying = false;
		IsSongPlaying = false;
	}
 
	public bool IsPlaying()
	{
		return IsSongPlaying;
	}
 
	public void SetSong(SongData song)
	{
		Song = song;
		gameObject.audio.time = 0;
		gameObject.audio.clip = Song.BackgroundTrack;
		gameObject.audio.pitch = 1;
		// Starts the smooth clock at minus the offset converted to seconds, so playback begins
		// with a lead-in.
		SmoothAudioTime = MyMath.BeatsToSeconds(-Song.AudioStartBeatOffset, Song.BeatsPerMinute);
	}
 
	public float GetCurrentBeat(bool songDataEditor = false)
	{
		if (songDataEditor)
		{
			SmoothAudioTime = audio.time;
		}
		// Beat is seconds*bpm/60 minus the offset, e.g. 3 s at 120 bpm with offset 2 gives 6 - 2 =
		// 4. The songDataEditor flag first resyncs the clock to audio.time.
		return MyMath.SecondsToBeats(SmoothAudioTime, Song.BeatsPerMinute) - Song.AudioStartBeatOffset;
	}
	
	/// <summary>
	/// Halves both audio pitch and timeScale, and raises valorBullet to 1.3. During the tutorial it
	/// also hides the pedal arrow, advances the tutorial to step 3 and resumes playback.
	/// </summary>
	public void Lento(){
		audio.pitch = 0.5f;
		Time.timeScale = 0.5f;
		GameObject.Find ("BonusPedal").renderer.enabled = true;
		GameObject.Find ("particulas").particleEmitter.emit = true;
		
		if(PlayerPrefs.GetInt ("tutorial") == 0){
			GameObject.Find("SetaTutorialPedal").GetComponent<UISprite>().enabled = false;
			GameObject.Find ("Guitar").GetComponent<GuitarGameplay>().TutorialViaBotao(3);
			GameObject.Find("Guitar").GetComponent<SongPlayer>().Play();
		}
		
		GameObject.Find ("Guitar").GetComponent<GuitarGameplay>().valorBullet = 1.3f;
		
		iTween.ScaleTo(GameObject.Find ("PontosBullet"),iTween.Hash("scale",new Vector3(90f,90f,1),"time",1,"islocal",true,"easetype","easeOutElastic"));
		GameObject.Find ("FlamePontosBullet").particleEmitter.emit = true;
	}
	
	/// <summary>
	/// Restores pitch, timeScale and valorBullet to 1 and hides the bonus effects that Lento
	/// showed.
	/// </summary>
	public void Normal(){
		audio.pitch = 1f;
		Time.timeScale = 1;
		GameObject.Find ("BonusPedal").renderer.enabled = false;
		GameObject.Find ("particulas").particleEmitter.emit = false;
		GameObject.Find ("Guitar").GetComponent<GuitarGameplay>().valorBullet = 1f;
		
		iTween.ScaleTo(GameObject.Find ("PontosBullet"),iTween.Hash("scale",new Vector3(0,0,0),"time",0.5f,"islocal",true,"easetype","easeInBack"));
		GameObject.Find ("FlamePontosBullet").particleEmitter.emit = false;
	}
}
