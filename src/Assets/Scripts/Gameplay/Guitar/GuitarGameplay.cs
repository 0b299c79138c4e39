using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class GuitarGameplay : MonoBehaviour
{																					// CLASSE PRINCIPAL RESPONSÁVEL POR TODA A GAMEPLAY
	public GameObject NotePrefab;												
	public SongData[] Playlist;
	public float Multiplier = 1.0f;
	public float valor2x = 1.4f;
	public float valorBullet = 1.0f;
	
	protected GameObject GuitarNeckObject;
	protected KeyboardControl KeyboardControl;
	protected SongPlayer Player;
	
	protected List<GameObject> NoteObjects;
	protected Color[] Colors;
	
	protected float Score;													
	protected float multJogador;
	protected float valorNota;												
	protected float Streak;
	protected float MaxStreak;
	protected float NumNotesHit;
	protected float NumNotesMissed;
	protected int notasTotais;
	protected int contagemErros;
	public int apertos;
	
	public AudioClip audioClip;
	
	protected bool[] HasHitNoteOnStringIndexThisFrame;
	
	protected int controleMultiplier;
	protected GameObject contagemGO;
	protected GameObject combo;
	protected int atingiuMeta;
	
	public int venceu;									// controla se você ganhou ou não por nivel - utilizado no stealPonto.cs
	public int jogoMultiplayer;
	public variaveisMPNovo oponente;
	public string acabei;								// controla se o proprio jogador acabou de concluir a musica - utilizado na criaListener
	public string acabouMP;								// controla se o oponente acabou ou não a musica - utilizado na criaListener
	
	private WWW www;
	
	public somaPontos objPontos;
	private int qualMusica;
	private float melhor;
	private int explodiu;
	private int tutorial;
	
	private GameObject prompt;
	private int controlePrimeiraNota;
	private int ondeTutorial;
	private GameObject BonusPedal;
	private GameObject Bonus2x;
	private GameObject BarraMeta;
	private GameObject BarraMusica;
	private GameObject Ajuda;
	private GameObject Bullet;
	private GameObject ObjMP;
	private GameObject Dificuldade;
	private GameObject FlameCombo;
	private GameObject FlameBarraPoder;
	private GameObject FlameAjuda;
	private GameObject FlameMelhor;
	private GameObject RaioCordasCentro;
	private GameObject RaioCordasEsquerda;
	private GameObject RaioCordasDireita;
	private UILabel PontosMPLabel;
	private UILabel PontosLabel;
	private UILabel PontosAjudaLabel;
	private UILabel PontosMelhor;
	private ParticleSystem Fogo2x;
	
	void Awake ()
	{	
		Destroy(GameObject.Find("ObjMusica")); // destroi a musica que estava tocando no menu	
		GameObject.Find("PlayPause").transform.localScale = new Vector3(0,0,0); // esconde o botão de play/pause quando começa a musica
		
		botaoVoltaAndroid.Instance.qualTela = "";
		
		if(GameObject.Find("PromptTutorialTiers")){
			Destroy(GameObject.Find("PromptTutorialTiers"));
			Resources.UnloadUnusedAssets();
		    System.GC.Collect();
		}
		
		BonusPedal		= GameObject.Find("BonusPedal");
		Bonus2x			= GameObject.Find("Bonus2x");
		BarraMeta		= GameObject.Find("BarraMeta");
		BarraMusica		= GameObject.Find("BarraMusica");
		Ajuda			= GameObject.Find("Ajuda");
		Bullet			= GameObject.Find("Bullet");
		ObjMP			= GameObject.Find("ObjMP");
		Dificuldade		= GameObject.Find("Dificuldade");
		FlameCombo		= GameObject.Find("FlameCombo");
		FlameBarraPoder	= GameObject.Find("FlameBarraPoder");
		FlameAjuda		= GameObject.Find("FlameAjuda");
		FlameMelhor		= GameObject.Find("FlameMelhor");
		
		PontosMPLabel	= GameObject.Find("PontosMP").GetComponent<UILabel>();
		PontosLabel		= GameObject.Find("Pontos").GetComponent<UILabel>();
		PontosAjudaLabel= GameObject.Find("PontosAjudaTxt").GetComponent<UILabel>();
		PontosMelhor	= GameObject.Find("Melhor").GetComponent<UILabel>();
		
		RaioCordasCentro	= GameObject.Find("RaioCordasCentro");
		RaioCordasEsquerda	= GameObject.Find("RaioCordasEsquerda");
		RaioCordasDireita	= GameObject.Find("RaioCordasDireita");
		// seta os raios das colunas para zero (invisiveis)
		RaioCordasCentro.transform.localScale		= new Vector3(0,0,0);
		RaioCordasEsquerda.transform.localScale		= new Vector3(0,0,0);
		RaioCordasDireita.transform.localScale		= new Vector3(0,0,0);
		
		Fogo2x		= GameObject.Find("fogo2x").particleSystem;
	}
	void Start ()
	{
		// Only a stored value of 1 changes the volume. Any other value leaves the global listener
		// volume as it is.
		if (PlayerPrefs.GetInt("volume") == 1) { // verifica se o volume esta ligado ou não
			AudioListener.volume = 0.5f;
		}
		StartCoroutine("EvitaEngasgo");
		StartCoroutine("Pulsa");
		
		objPontos = GameObject.Find("ObjPontos").GetComponent<somaPontos>();
		objPontos.AtualizaPontos();
		
		ondeTutorial = PlayerPrefs.GetInt("tutorial");
		
		GameObject.Find("SetaTutorial").GetComponent<UISprite>().enabled = false;
		GameObject.Find("SetaTutorialPedal").GetComponent<UISprite>().enabled = false;
		GameObject.Find("SetaTutorialPro").GetComponent<UISprite>().enabled = false;
		
		tutorial = PlayerPrefs.GetInt("tutorial");
		// With tutorial 0 both pedals and the left string button start disabled. The pedal checks
		// below only ever disable, so the pedals stay off until Tutorial(2) and Tutorial(3) enable
		// them.
		if(tutorial == 0){
			Ajuda.GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("FundoAjuda").GetComponent<UISprite>().enabled = false;
			Bullet.GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("FundoPedal").GetComponent<UISprite>().enabled = false;
			GameObject.Find("StringButton1").collider.enabled = false;
		}
		
		// esconde as imagems dos pedais para que o tween funcione corretamente (cresce e diminiu suvemente)
		Bullet.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		Ajuda.transform.localScale  = new Vector3(0.001f,0.001f,0.001f);
		
		if(GameObject.Find("ObjMP")){
			// caso seja uma partida multiplayer calcula a diferença de pontos e verifica a dificuldade do jogador
			jogoMultiplayer = 1;	
			if(objPontos.pontosTotais > int.Parse(GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>().pontosOP)){
				// In multiplayer only a player with more points than the opponent gets a boost,
				// capped at 1.15. For example, 1100 against 1000 gives 1.1, and 2000 against 1000
				// gives 1.15.
				multJogador = objPontos.pontosTotais / float.Parse(GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>().pontosOP);
				// The multiplayer boost is capped at 1.15.
				if(multJogador > 1.15f){ 
					multJogador = 1.15f;
				}
			}else{
				multJogador = 1.0f;
			}
		}else{
			multJogador = objPontos.multiplier;
		}
		
		// acerta a camera de acordo com a resolução do aparelho
		if(Screen.height == 800 && Screen.width == 600){
			GameObject.Find("Main Camera").camera.fieldOfView = 82.2f;
			GameObject.Find("Main Camera").camera.far = 12f;
		}
		
		if(Screen.height == 2048 && Screen.width == 1536){
			Debug.Log("2048 e 1024");
			GameObject.Find("Main Camera").camera.fieldOfView = 63f;
			GameObject.Find("Main Camera").camera.far = 13.42f;
			GameObject.Find("Main Camera").transform.position = new Vector3(0, 4.9f, -0.6545613f);
			GameObject.Find("StringButton1").transform.position = new Vector3(-1.25f, 0, 1.7f);
			GameObject.Find("StringButton2").transform.position = new Vector3(0, 0, 1.7f);
			GameObject.Find("StringButton3").transform.position = new Vector3(1.25f, 0, 1.7f);
			
			GameObject.Find("ControlesDireita").transform.localPosition = new Vector3(0, -80, 0);
			GameObject.Find("ControlesEsquerda").transform.localPosition = new Vector3(0, -80, 0);
		}
		
		if(Screen.height == 1024 && Screen.width == 768){
			Debug.Log("2048 e 1024");
			GameObject.Find("Main Camera").camera.fieldOfView = 63f;
			GameObject.Find("Main Camera").camera.far = 13.42f;
			GameObject.Find("Main Camera").transform.position = new Vector3(0, 4.9f, -0.6545613f);
			GameObject.Find("StringButton1").transform.position = new Vector3(-1.25f, 0, 1.7f);
			GameObject.Find("StringButton2").transform.position = new Vector3(0, 0, 1.7f);
			GameObject.Find("StringButton3").transform.position = new Vector3(1.25f, 0, 1.7f);
			
			GameObject.Find("ControlesDireita").transform.localPosition = new Vector3(0, -80, 0);
			GameObject.Find("ControlesEsquerda").transform.localPosition = new Vector3(0, -80, 0);
		}
		
		if(Screen.height == 320 && Screen.width == 240){
			GameObject.Find("Main Camera").camera.fieldOfView = 76f;
			GameObject.Find("Main Camera").camera.far = 12f;
		}
		
		// descobre a posição do jogador caso não seja multiplayer e nem o tutorial
		if(objPontos.multiplayer != 1 && objPontos.fase != "Training"){
			switch(objPontos.nivel){
				case 1:
					GameObject.Find("Dificuldade").GetComponent<carregaTexto>().TextoDinamico("tier9");
				break;
				case 2:
					GameObject.Find("Dificuldade").GetComponent<carregaTexto>().TextoDinamico("tier10");
				break;
				case 3:
					GameObject.Find("Dificuldade").GetComponent<carregaTexto>().TextoDinamico("tier11");
				break;
			}
		}
		
		//atualiza o quanto da para conseguir ainda, pra mostrar no final de cada musica
		GameObject.Find("MetaPontos").GetComponent<UILabel>().text = objPontos.skill.ToString();
		
		// configura as informações necessarias caso seja uma partida multiplayer
		if(jogoMultiplayer == 1){
			GameObject.Find("PanelCima").transform.localPosition = new Vector3(0, 200, 0);
			GameObject.Find("PanelCimaMP").transform.localPosition = new Vector3(0, 0, 0);
			
			if(GameObject.Find("ObjMP")){
				oponente = GameObject.Find("ObjMP").GetComponent<variaveisMPNovo>();
				GameObject.Find("NomeMP").GetComponent<UILabel>().text = PlayerPrefs.GetString("nomeBanda");
				GameObject.Find("NomeOponenteMP").GetComponent<UILabel>().text = oponente.nomeBandaOP;
				
				if(PlayerPrefs.GetString("personagemJogador") == "FACEBOOK"){
					bool logado = FacebookCombo.isSessionValid();
					if(logado){
						// lê o cache do facebook do jogador na galera para ver o codigo da foto dele
						StartCoroutine(Facebook.instance.fetchImageAtUrl("https://graph.facebook.com/v2.0/"+PlayerPrefs.GetString("IdFace")+"/picture?width=80&height=80", tex => {
							// sprite do meu jogador recebe a foto do facebook
							GameObject.Find("MeuPersonagemFace").GetComponent<UITexture>().mainTexture = tex;
						}));
					}
					// esconde o SPRITE do personagem já que o jogador escolheu usar o FACEBOOK
					GameObject.Find("MeuPersonagem").GetComponent<UISprite>().enabled = false;
				}else{
					// caso não seja facebook o jogador escolheu um personagem e seta a foto dele
					GameObject.Find("MeuPersonagem").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("personagemJogador");
					// esconde a UITEXTURE do facebook
					GameObject.Find("MeuPersonagemFace").GetComponent<UITexture>().enabled = false;
				}
				
				if(oponente.facebookOP != "0"){
					// esconde o SPRITE do personagem já que o adversario escolheu usar o FACEBOOK
					GameObject.Find("MeuPersonagemOP").GetComponent<UISprite>().enabled = false;
					string caminhoFoto = "https://graph.facebook.com/v2.0/"+oponente.facebookOP+"/picture?width=80&height=80";
					www = new WWW(caminhoFoto);
					StartCoroutine(CarregaFotoFace());
				}else{
					// caso nao seja facebook o jogador escolheu um personagem e seta a foto dele
					GameObject.Find("MeuPersonagemOP").GetComponent<UISprite>().spriteName = oponente.personagemOP;
					// esconde a UITEXTURE do facebook
					GameObject.Find("MeuPersonagemFaceOP").GetComponent<UITexture>().enabled = false;
				}
			}
		}
		
		KeyboardControl = GameObject.Find("Guitar").GetComponent<KeyboardControl>();
		GuitarNeckObject = transform.Find("Guitar Neck").gameObject;
		
		Player = GetComponent<SongPlayer>();
		
		NoteObjects = new List<GameObject>();
		contagemGO = GameObject.Find("Contagem");
		combo = GameObject.Find("Combo");
		HasHitNoteOnStringIndexThisFrame = new bool[3];
		
		UpdateColorsArray();

		// Altera os paineis de acordo com os pedais que o jogador equipou
		
		if(PlayerPrefs.HasKey("pedaisEmUso")){
			// The background sprite name is the equipped pedal name in upper case followed by "g".
			GameObject.Find("FundoPedal").GetComponent<UISprite>().spriteName = PlayerPrefs.GetString("pedaisEmUso").ToUpper()+"g";
		}else{
			Bullet.GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("FundoPedal").GetComponent<UISprite>().enabled = false;
		}
		
		if(!PlayerPrefs.HasKey("ajudaPro")){
			Ajuda.GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("FundoAjuda").GetComponent<UISprite>().enabled = false;
		}else{
			// The help pedal is enabled only with a stored count above 0. AjudaProfissional lowers
			// that count by one on each use.
			if(PlayerPrefs.GetInt("ajudaPro") <= 0){
				Ajuda.GetComponent<UIButton>().isEnabled = false;
				GameObject.Find("FundoAjuda").GetComponent<UISprite>().enabled = false;
			}
		}
		
		// Altera o fundo de acordo com o tier da musica e descobre a promoção de bonus para a musica
		// TIERS DOS FUNDOS:
		// F0 = PADRÃO
		// F1 = Basico
		// F2 = Intermediario
		// F3 = Medio
		// F4 = Avançado
		// F5 = Mestre
		// F6 = Rock stars
		
		if(jogoMultiplayer == 1){
			// escolhe um fundo aleatorio só para enfeitar se for multiplayer
			GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDO"+UnityEngine.Random.Range(0,7)) as Texture;
		}else if(objPontos.fase != "Training"){
			if(objPontos.fase != "Multiplayer"){
				// Random.Range with int arguments excludes the maximum, so this is a 5 in 6 chance
				// of a tiered background. Otherwise FUNDO0 is used with a cap of 1.425.
				if(UnityEngine.Random.Range(1,7) > 1){
					switch(PlayerPrefs.GetInt("tier")){
					case 1:
						// Each tier picks from three backgrounds (tier 1 uses FUNDO1 to FUNDO3,
						// tier 5 uses FUNDO9 to FUNDO11). Tier 6 picks from all eleven. Higher
						// tiers get a lower valor2x cap. A tier outside 1 to 6 keeps the
						// inspector's valor2x and the scene background.
						GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDO"+UnityEngine.Random.Range(1,4)) as Texture;
						valor2x = 1.44f;
						break;
					case 2:
						GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDO"+UnityEngine.Random.Range(3,6)) as Texture;
						valor2x = 1.43f;
						break;
					case 3:
						GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDO"+UnityEngine.Random.Range(5,8)) as Texture;
						valor2x = 1.42f;
						break;
					case 4:
						GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDO"+UnityEngine.Random.Range(7,10)) as Texture;
						valor2x = 1.41f;
						break;
					case 5:
						GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDO"+UnityEngine.Random.Range(9,12)) as Texture;
						valor2x = 1.4f;
						break;
					case 6:
						GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDO"+UnityEngine.Random.Range(1,12)) as Texture;
						valor2x = 1.38f;
						break;
					}
				}else{
					GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDO0") as Texture;
					valor2x = 1.425f;
				}
			}
		}else{
			// Training keeps the inspector valor2x and uses one fixed background per tier.
			switch(PlayerPrefs.GetInt("tier")){
				case 1:
					GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDOT1") as Texture;
					break;
				case 2:
					GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDOT2") as Texture;
					break;
				case 3:
					GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDOT3") as Texture;
					break;
				case 4:
					GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDOT4") as Texture;
					break;
				case 5:
					GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDOT5") as Texture;
					break;
				case 6:
					GameObject.Find("Fundo").GetComponent<UITexture>().mainTexture = Resources.Load("Fundos/FUNDOT6") as Texture;
					break;

			}
		}
	}
	void Update ()
	{
		if (Player.IsPlaying())	 {		// Caso o jogador esteja jogando...	
			// The per-frame hit flags must be cleared before UpdateNotes reads them.
			ResetHasHitNoteOnStringIndexArray();	// reseta o vetor que guarda se o jogador ja acertou uma nota no frame 
			UpdateNeckTextureOffset();				// reaplica a textura do braco da guitarra
			UpdateNotes();							// atualiza a posições das notas
			UpdateGuiScore();						// atualiza os pontos do jogador
			UpdateGuiMultiplier();					// atualiza o multiplicador do jogador
		}
		
		// Both flags are strings compared to "1". This is checked every frame, including after the
		// song stops playing.
		if(jogoMultiplayer == 1 && acabei == "1" && acabouMP == "1"){ // caso o jogador e o oponente já tenham terminado a partida ele sai da tela
			StartCoroutine("saiGP");
		}
	}
	
	IEnumerator EvitaEngasgo(){
		// Both bonus objects are drawn for exactly one frame, then hidden. UpdateGuiMultiplier
		// shows Bonus2x again when the maximum is reached.
		BonusPedal.renderer.enabled = true;
		Bonus2x.renderer.enabled = true;
		yield return null;
		Bonus2x.renderer.enabled = false;
		BonusPedal.renderer.enabled = false;
		
	}
	
	IEnumerator Pulsa(){
		yield return new WaitForSeconds(20f);
		
		// Recicla a memoria depois de 20 segundos para evitar engasgos
		System.GC.Collect();
		
		// This runs once, 20 seconds in. The pulse starts only if the goal bar is still shorter
		// than the song bar, and the ping-pong loop it starts is not stopped here.
		if(BarraMeta.transform.localScale.x < BarraMusica.transform.localScale.x){ // caso ainda não tenha atingido a meta necessaria
			if(Bullet.collider.enabled){ // pulsa o pedal caso ele esteja disponivel
				iTween.ScaleTo(Bullet,iTween.Hash("scale",new Vector3(1.1f,1.1f,1f),"time",.5f,"loopType","pingPong"));
			}
			if(Ajuda.collider.enabled){ // pulsa o pedal caso ele esteja disponivel
				iTween.ScaleTo(Ajuda,iTween.Hash("scale",new Vector3(1.1f,1.1f,1f),"time",.5f,"loopType","pingPong"));
			}
		}
	}
	
	// Creates the colors array and reads the colors of the string buttons.
	public void UpdateColorsArray()
	{
		if (Colors == null ||
		    Colors.Length != 3)
			Colors = new Color[3];
		
		for (int i = 0; i < 3; i++)
		{
			GameObject stringButton = GameObject.Find("StringButton" + (i+1));
			Color newColor = stringButton.GetComponent<StringButton>().Color;
			Colors[i] = newColor;
		}
	}

	// Starts playing a song, resetting the Gui values.
	// If there are already notes being displayed, destroys them first.
	public void StartPlaying(int playlistIndex, int amusica)
	{
		// SetSong must come before CreateNoteObjects, which reads Player.Song.Notes. Play starts
		// the song before the countdown, so the countdown runs over the song.
		ResetGameStateValues();
		
		// O GameplayGuitar utiliza o component SongPlayer para tocar a música e manter
		// atualizado o SongTime, que é utilizado na hora de atualizar as notas.
		Player.SetSong(Playlist[playlistIndex]);
		
		// Cria as Note Objects com base nas notas da música a ser tocada.
		CreateNoteObjects();

		// Inicia o countdown da música que vai determinar o que está na hora de acontecer na música
		// e controlar os Notes.
		Player.Play();
		StartCoroutine("DisplayCountdown");
		
		qualMusica = playlistIndex;
		// Without a stored record, melhor stays 0, so any positive score shows as a new best.
		if(PlayerPrefs.HasKey("musica"+qualMusica)){
			PontosMelhor.text = "BEST: "+PlayerPrefs.GetInt("musica"+qualMusica);
			melhor = PlayerPrefs.GetInt("musica"+qualMusica);
		}
	}
	
	// Stops the game.
	public void StopPlaying()
	{
		// Destroi os Notes que estão mostrando.
		DestroyNoteObjects();

		// Interrompe todas as corrotinas para o ciclo de gameplay parar.
		StopAllCoroutines();
	}
	
	protected IEnumerator StartAudio(float delay)
	{
		yield return new WaitForSeconds(delay);
		Player.Play();
	}
	
	// Cria os GameObjects dos Notes (Notas).
	protected void CreateNoteObjects()
	{
		// valorNota and notasTotais are fixed here for the whole song. They are derived from the
		// note count, so an empty song has no usable values.
		NoteObjects.Clear();
		if(ObjMP){
			float bonus;
			if(objPontos.pontosTotais > int.Parse(ObjMP.GetComponent<variaveisMPNovo>().pontosOP)) {
				bonus = Player.Song.Notes.Count * objPontos.pontosTotais / float.Parse(ObjMP.GetComponent<variaveisMPNovo>().pontosOP) * 10;
			}else{
				bonus = Player.Song.Notes.Count * (float.Parse(ObjMP.GetComponent<variaveisMPNovo>().pontosOP) / objPontos.pontosTotais) * 10;
			}
			
			valorNota = (bonus*0.5f / Player.Song.Notes.Count);
		}else{
			if(objPontos.specialretry != 1){
				// With all notes hit at multiplier 1, the player reaches 93% of skill. For
				// example, a skill of 1000 over 100 notes gives 9.3 per note. The win check in
				// forcaTermino needs Score > skill, so the multiplier or held notes must make up
				// the rest.
				valorNota = (objPontos.skill / Player.Song.Notes.Count) * 0.93f;	
			}else{
				// premio por ter ido a um nivel especial, já que ele tem mais notas
				valorNota = (objPontos.skill / Player.Song.Notes.Count) * 1.5f;	
			}
		}
		notasTotais = Player.Song.Notes.Count;
		
		// caso seja multiplayer envia o numero de notas para o script SONGPLAYER para quem estiver na lista saber quantas notas tem na musica
		if(jogoMultiplayer == 1){
			GetComponent<SongPlayer>().numNotas = Player.Song.Notes.Count;
		}
		
		for(int i = 0; i < Player.Song.Notes.Count; i++)
		{
			GameObject noteObject = InstantiateNoteFromPrefab(Player.Song.Notes[i].StringIndex);
			
			CreateTrailObject(noteObject, Player.Song.Notes[i]);
			// Notes start with the renderer off and inactive. UpdateNotePosition enables them once
			// they are within 6 beats.
			noteObject.renderer.enabled = false; // no começo esconde todas as notas
			noteObject.active = false;
			NoteObjects.Add(noteObject);
		}
	}
	
	// Esconde os GameObjects utilizados para mostrar as notas.
	protected void DestroyNoteObjects()
	{
		for (int i = 0; i < NoteObjects.Count; i++)
		{
			NoteObjects[i].renderer.enabled = false;
		}
		
		// Note objects are only hidden and dropped from the list here. They are not destroyed.
		NoteObjects.Clear();
	}
	
	// Retorna a playlist de músicas.
	public SongData[] GetPlaylist()
	{
		return Playlist;
	}
	
	// O TUTORIAL DAS NOTAS FUNCIONA:
	// 1 - Jogador entra no jogo e o Countdown começa, quando ele termina as notas que irão cair aparecem.
	//	   Quando a primeira nota cruzar a linha ele para a musica e abre o Tutorial 0, dependendo das resoluções a nota deve
	//	   passar um pouco ou não da linha.
	// 
	// 2 - Jogador pode jogar normalmente, mas caso ele erre ou perca o Tutorial 1 aparece para dar uma ajuda.
	
	// 3 - Quando ele tiver um certo número de acertos seguidos a coroutine Tutorial 2 é chamada no final, e mostra a ativação do Pedal.
	// 
	// 4 - Caso o jogador ainda não tenha pego pela nota abaixo ele pode verificar o tutorial do ultimo pedal que é a Ajuda dos PROs. Esse tutorial
	//	   está ligado a Coroutine 3, que so aparece caso ele ainda esteja jogando.
	
	// LISTA DE TUTORIAIS
	// 0 = Prompt inicial, mostra o que sao as notas e o endereço delas
	// 1 = Prompt caso as vezes o jogador desvie de uma nota
	// 2 = Prompt indicando os pedais
	// 3 = Prompt indicando a ajuda dos PROS (caso esteja equipada)
	
	
	// Aqui ele inicia a musica depois de uma contagem especifica (usei 0.5f pois estava iniciando "adiantado" e essa é uma quantia na qual
	// melhor encaixou). O proprio script SongPlayer trabalha com o tempo e o bpm da musica para saber a hora que devem chegar as notas.
	protected IEnumerator DisplayCountdown() // AQUI QUE COMEÇA A MUSICA
	{		
		// Mostra a contagem dos avisos (3, 2, 1, GO).
		audioClip = Resources.Load("Audio/UI/sticks", typeof(AudioClip)) as AudioClip;
		contagemGO.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		// The countdown waits 0.5 + 1 + 1 + 1 + 2 = 5.5 beats in total at the song's tempo.
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(0.5f, Player.Song.BeatsPerMinute));
		if(objPontos.multiplayer != 1 && objPontos.fase != "Training"){
			iTween.ScaleTo(Dificuldade,iTween.Hash("scale",new Vector3(55,55,1),"time",.3f, "easytype","linear"));
		}
		iTween.ScaleTo(contagemGO,iTween.Hash("scale",new Vector3(119,119,1),"time",.3f));
		NGUITools.PlaySound(audioClip, 0.3F, 1.0f);
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(1f, Player.Song.BeatsPerMinute));
		contagemGO.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		contagemGO.GetComponent<UISprite>().spriteName = "CONT2";
		iTween.ScaleTo(contagemGO,iTween.Hash("scale",new Vector3(119,119,1),"time",.3f));
		NGUITools.PlaySound(audioClip, 0.3F, 1.0f);
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(1f, Player.Song.BeatsPerMinute));
		contagemGO.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		contagemGO.GetComponent<UISprite>().spriteName = "CONT1";
		iTween.ScaleTo(contagemGO,iTween.Hash("scale",new Vector3(119,119,1),"time",.3f));
		NGUITools.PlaySound(audioClip, 0.3F, 1.0f);
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(1f, Player.Song.BeatsPerMinute));
		if(objPontos.multiplayer != 1 && objPontos.fase != "Training"){
			iTween.ScaleTo(Dificuldade,iTween.Hash("scale",new Vector3(55,0,0),"time",.15f, "easytype","linear"));
		}
		contagemGO.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		contagemGO.GetComponent<UISprite>().spriteName = "CONTGO";
		iTween.ScaleTo(contagemGO,iTween.Hash("scale",new Vector3(119,119,1),"time",.3f));
		NGUITools.PlaySound(audioClip, 0.3F, 1.0f);
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(2f, Player.Song.BeatsPerMinute));
		iTween.ScaleTo(contagemGO,iTween.Hash("scale",new Vector3(0,0,0),"time",.3f));
		
		// The pedals were shrunk to 0.001 in Start and grow back to full size only when the
		// countdown ends.
		iTween.ScaleTo(Bullet,iTween.Hash("scale",new Vector3(1,1,1),"time",.3f));
		iTween.ScaleTo(Ajuda,iTween.Hash("scale",new Vector3(1,1,1),"time",.3f));
	}
	
	// O mesmo que a função em cima porém para a contagem quando um prompt aparece.
	protected void StopCountdown()
	{
		StopCoroutine("DisplayCountdown");
	}
	
	// Reset the HasHitNoteOnStringIndexThisFrame array.
	protected void ResetHasHitNoteOnStringIndexArray()
	{
		for (int i = 0; i < 3; i++)
		{
			HasHitNoteOnStringIndexThisFrame[i] = false;
		}
	}
	
	// Atualiza a posição dos Notes, checa se foram acertados ou passaram direto, 
	// checa o tempo para os tutoriais acontecerem e atualiza os combos.
	protected void UpdateNotes()
	{
		// Roda por todos os Notes que estão ativos na partida.
		for (int i = 0; i < NoteObjects.Count; i++)
		{
			// Atualiza a posição dos notes na tela de forma "3D" (o objeto tem uma coordenada Z que corresponde a profundidade dele na tela).
			UpdateNotePosition(i); 
			
			// Mostra o primeirio Prompt Tutorial caso o jogador esteja na adress correta.
			if(tutorial == 0){
				if(controlePrimeiraNota == 0){
					if(Screen.height == 2048 || Screen.height == 1024){
						if(NoteObjects[0].transform.position.z <= 2.0f){	
							// The first note is snapped to a fixed point inside the hit zone
							// (between 0.65 and 2.3) before the song pauses, so the player can hit
							// it from the tutorial prompt. This runs after UpdateNotePosition(0)
							// and so overrides this frame's position. controlePrimeiraNota makes
							// it happen once.
							NoteObjects[0].transform.position = new Vector3(-1.232f, 0.0f, 1.68f);
							StartCoroutine(Tutorial(0));
							controlePrimeiraNota = 1;
						}
					}else{
						if(NoteObjects[0].transform.position.z <= 1.7f){	
							NoteObjects[0].transform.position = new Vector3(-1.2f, 0.0f, 1.63f);
							StartCoroutine(Tutorial(0));
							controlePrimeiraNota = 1;
						}
					}
				}
			}
			
			// quando um note foi apertado
			if (IsNoteHit(i)) // verifica se o note foi acertado
			{
				HideNote(i); // esconde o note
				Score += valorNota * multJogador * Multiplier * valorBullet; // adiciona os pontos ao score do jogador
				Streak++; // adiciona uma unidade a Streak do jogador
				NumNotesHit++; // adiciona uma nota de acerto
				contagemErros = 0; // retorna para 0 as contagens de erros seguidos
				
				if (Streak > MaxStreak) {
					MaxStreak = Streak; // verifica se foi o maior combo até o momento
				}
				
				if (Player.Song.Notes[i].Length > 0f) {
					StartTrailHitRoutineForNote(i); // caso seja uma nota grande, comeca a particula que cai pelo braco
				} else {
					ShowFireParticlesForNote(i); // caso não seja uma nota grande mostra a parte das particulas normais
				}
				
				// mostra a bolinha que indica que a bolinha correspondente a qual coluna a nota pertence foi acertada
				StartCoroutine(ApareceRaio(i));
				
				// Reconhece o combo do jogador e mostra o aviso correspondente
				if(Streak == 15){
					StartCoroutine(geraCombos("COMBO1",272));
					audioClip = Resources.Load("Audio/combo", typeof(AudioClip)) as AudioClip;
					NGUITools.PlaySound(audioClip, 1.0F, 1.0f);
				}else if(Streak == 30){
					StartCoroutine(geraCombos("COMBO2",372));
					audioClip = Resources.Load("Audio/yourock", typeof(AudioClip)) as AudioClip;
					NGUITools.PlaySound(audioClip, 1.0F, 1.0f);
				}else if(Streak == 45){
					StartCoroutine(geraCombos("COMBO3",344));
					audioClip = Resources.Load("Audio/monster", typeof(AudioClip)) as AudioClip;
					NGUITools.PlaySound(audioClip, 1.0F, 1.0f);
					// Resetting at 45 makes the three combo prompts repeat every 45 hits.
					// MaxStreak, as raised in this loop, never goes above 45.
					Streak = 0;
				}
				
				// força o termino da musica caso seja a ultima nota da lista
				if(NoteObjects.Count - 1 == i){
					StartCoroutine("forcaTermino");
				}
			}
			
			// quando uma nota foi perdida
			if (WasNoteMissed(i)) 
			{
				HideNote(i);
				Streak = 0;
				NumNotesMissed++;
				// aparece um vermelho no fundo do porta do pedal para indicar o erro
				StartCoroutine(ErrouNota(i));
				// força o termino da musica caso seja a ultima nota da lista
				if(NoteObjects.Count - 1 == i){
					StartCoroutine("forcaTermino");
				}
			}
		}
	}
	
	// bota o botao da coluna certa em vermelho para indicar o erro
	IEnumerator ErrouNota(int nota){
		// caso o braco balance para dar a impressão que o jogador bateu no braco quando errou
		iTween.ShakePosition(GameObject.Find("Braco"),iTween.Hash("x",0.03f,"time",.5f));
		// Buttons are named from 1, so string 0 maps to Botao1.
		GameObject.Find("Botao"+(Player.Song.Notes[nota].StringIndex+1)).GetComponent<UISprite>().color = new Color(1,0,0,1);
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Botao"+(Player.Song.Notes[nota].StringIndex+1)).GetComponent<UISprite>().color = new Color(1,1,1,1);
	}
	// aumenta o tamanho da coluna na qual o jogador acertou a nota
	IEnumerator ApareceRaio(int nota){
		if(Player.Song.Notes[nota].StringIndex == 1){
			RaioCordasCentro.transform.localScale = new Vector3(0.22f,1.655f,1.098f);
		}else if(Player.Song.Notes[nota].StringIndex == 0){
			RaioCordasEsquerda.transform.localScale = new Vector3(0.22f,1.655f,1.098f);
		}else if(Player.Song.Notes[nota].StringIndex == 2){
			RaioCordasDireita.transform.localScale = new Vector3(0.22f,1.655f,1.098f);
		}
		yield return new WaitForSeconds(0.15f);
		if(Player.Song.Notes[nota].StringIndex == 1){
			RaioCordasCentro.transform.localScale = new Vector3(0,0,0);
		}else if(Player.Song.Notes[nota].StringIndex == 0){
			RaioCordasEsquerda.transform.localScale = new Vector3(0,0,0);
		}else if(Player.Song.Notes[nota].StringIndex == 2){
			RaioCordasDireita.transform.localScale = new Vector3(0,0,0);
		}
	}
	IEnumerator geraCombos(string qualCombo, int tamanho){
		combo.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		combo.GetComponent<UISprite>().spriteName = qualCombo;
		iTween.ScaleTo(combo,iTween.Hash("scale",new Vector3(tamanho,58,1),"time",.3f));
		// Taller screens, at 2048 or 1024 pixels high, place the combo lower. After 2 seconds it
		// shrinks and returns to -291.5.
		if(Screen.height == 2048 || Screen.height == 1024){
			iTween.MoveTo(combo,iTween.Hash("position",new Vector3(0,-325,-600),"time",.3f,"islocal",true));
		}else{
			iTween.MoveTo(combo,iTween.Hash("position",new Vector3(0,-173,-600),"time",.3f,"islocal",true));
		}
		FlameCombo.particleEmitter.emit = true;
		yield return null;
		FlameCombo.particleEmitter.emit = false;
		yield return new WaitForSeconds(2);
		iTween.ScaleTo(combo,iTween.Hash("scale",new Vector3(0.001f,0.001f,0.001f),"time",.3f));
		iTween.MoveTo(combo,iTween.Hash("position",new Vector3(0,-291.5f,-600),"time",.3f,"islocal",true));
	}
	
	// Começa a rotina que gerencia as partículas caso a nota seja grande.
	protected void StartTrailHitRoutineForNote(int index)
	{
		GameObject trail = NoteObjects[index].transform.Find("Trail").gameObject;
		
		StartCoroutine(TrailHitRoutine(index, trail));
	}
	
	// Mostra um pouco de Particles (partículas) de fogo quando uma nota é acertada.
	protected void ShowFireParticlesForNote(int index)
	{
		StartCoroutine(ShowFireParticles(Player.Song.Notes[index].StringIndex));
	}
	
	// Faz um pouco de particulas de fogo aparecerem (depois de uma nota pequena ser acertada).
	protected IEnumerator ShowFireParticles(int stringIndex)
	{	
		KeyboardControl.GetStringButton(stringIndex).transform.Find("Flame").particleEmitter.ClearParticles();
		KeyboardControl.GetStringButton(stringIndex).transform.Find("Flame").particleEmitter.emit = true;
		yield return null;
		KeyboardControl.GetStringButton(stringIndex).transform.Find("Flame").particleEmitter.emit = false;
	}
	
	// Mostra particles de fogo e escurece a trilha enquanto a nota estiver sendo segurada.
	protected IEnumerator TrailHitRoutine(int noteIndex, GameObject trail)
	{
		Note note = Player.Song.Notes[noteIndex];
		
		// Escurece o Note enquanto ele estiver sendo segurado.
		trail.renderer.material.color = new Color(0, 0.3f, 1, 0.6f);

		// Ativa as particulas.
		KeyboardControl.GetStringButton(note.StringIndex).transform.Find("Sparks").particleEmitter.emit = true;
		KeyboardControl.GetStringButton(note.StringIndex).transform.Find("Sparks").particleEmitter.renderer.enabled = true;
		
		// Salva a posição e tamanho original da trilha.
		Vector3 trailScale = trail.transform.localScale;
		// The loop below runs while the string is held and the current beat plus 1 has not passed
		// the note's end. This matches the note being hit about one beat before its Time.
		Vector3 trailPosition = trail.transform.localPosition;
		
		// Itera enquanto o jogador estiver segurando a nota.
		while (KeyboardControl.IsButtonPressed(note.StringIndex) && Player.GetCurrentBeat(false) + 1 <= note.Time + note.Length)
		{
			// O progresso pode ser de 0 (iniciando agora) a 1 (finalizado).
			float progress = Mathf.Clamp01((1 + Player.GetCurrentBeat(false) - note.Time) / note.Length);

			// Reduz a trilha enquanto segura.
			trail.transform.localScale = new Vector3(trailScale.x, trailScale.y, trailScale.z * (1 - progress));
			// Progress is 0 when the current beat equals Time - 1 and reaches 1 when it equals
			// Time + Length - 1. For example, with Time 10 and Length 4, beat 10 gives (1 + 10 -
			// 10)/4 = 0.25. At progress 1 the trail has zero length and its x offset is twice the
			// original.
			trail.transform.localPosition = new Vector3(trailPosition.x + trailPosition.x * progress, trailPosition.y, trailPosition.z);
			
			if(progress > 0.0f){
				// Held notes add score per second of holding. For example, a note value of 9.3
				// with all factors at 1 gives 9.3 points per second.
				Score += valorNota * multJogador * Multiplier * valorBullet * Time.deltaTime;
			}
			
			// Mantém o raio da coluna grande enquanto as notas estão sendo seguradas
			if(note.StringIndex == 1){
				RaioCordasCentro.transform.localScale = new Vector3(0.29f,1.655f,1.098f);
			}else if(note.StringIndex == 0){
				RaioCordasEsquerda.transform.localScale = new Vector3(0.29f,1.655f,1.098f);
			}else if(note.StringIndex == 2){
				RaioCordasDireita.transform.localScale = new Vector3(0.29f,1.655f,1.098f);
			}
			yield return null;
		}
		// reseta as posições
		trail.renderer.enabled = false;
		// All three column rays are reset here, not only the one for this note's string.
		RaioCordasCentro.transform.localScale = new Vector3(0,0,0);
		RaioCordasEsquerda.transform.localScale = new Vector3(0,0,0);
		RaioCordasDireita.transform.localScale = new Vector3(0,0,0);
		// desliga os particulas do final das notas
		KeyboardControl.GetStringButton(note.StringIndex).transform.Find("Sparks").particleEmitter.emit = false;
		KeyboardControl.GetStringButton(note.StringIndex).transform.Find("Sparks").particleEmitter.renderer.enabled = false;
	}
	
	// esconde o note (some o mesme que cair)
	protected void HideNote(int index)
	{
		NoteObjects[index].renderer.enabled = false;
	}

	// Checa se o jogador acertou a nota na posição (index) do Note
	protected bool IsNoteHit(int index)
	{
		// Pega o Note na posição (index) da lista de Notes.
		Note note = Player.Song.Notes[index];
		
		// verifica quando um botão no braço foi pressionado
		if (!KeyboardControl.WasButtonJustPressed(note.StringIndex))
			return false;

		// cancela a ação caso o jogador tenha pressionado dois botões no msm frame
		if (HasHitNoteOnStringIndexThisFrame[note.StringIndex])
			return false;

		// checa se o Note ta visível
		if (!NoteObjects[index].renderer.enabled)
			return false;

		// Checa se o Note está na zona de acerto.
		if (IsInHitZone(NoteObjects[index]))
		{
			// This flag stops one press from hitting two notes on the same string in the same
			// frame.
			HasHitNoteOnStringIndexThisFrame[note.StringIndex] = true;
			return true;
		}
		else{
			// Every visible note on the pressed string that is outside the zone adds one to this
			// count, so one press can add several. Notes later in the list than a note hit this
			// frame return early and do not count. From the fifth straight bad count on, every
			// further one calls PerdePonto until a hit resets the count.
			contagemErros++; // se o jogador não acertar a nota aos poucos o jogador perde alguns pontos.
			if(contagemErros > 4) {
				PerdePonto();
			}
			return false;
		}
	}
	
	// Checa se o Note passou pela hit zone sem ser acertado.
	protected bool WasNoteMissed(int index)
	{
		// se o note estar na hit zone e nao tiver sido acertado ele cai pelo braco
		if (NoteObjects[index].transform.position.z > 0.65f)
			return false;

		// Hidden notes never count as misses. Hit, helped and not-yet-shown notes all have the
		// renderer off, so no note is counted twice.
		if (!NoteObjects[index].renderer.enabled)
			return false;

		return true;
	}
	
	// Reseta todos os valores para os valores padrões (score 0, sem estrelas etc).
	protected void ResetGameStateValues()
	{
		Score = 0;
		Streak = 0;
		MaxStreak = 0;
		Multiplier = 1;
		NumNotesMissed = 0;
		NumNotesHit = 0;
	}
	
	
	// Atualiza a posição tridimensional da nota (a posição é múltipla porque é simulado um efeito de profundidade).
	protected void UpdateNotePosition(int index)
	{
		Note noteData = Player.Song.Notes[index];
		
		// o note so pode aparecer um pouco depois de ter começado (nao aparece 40 notas na tela ao mesmo tempo pois trava
		// o aparelho
		if (noteData.Time < Player.GetCurrentBeat(false) + 6.0f) {
			// Deixa ativo e o deixa visível.
			if(!NoteObjects[index].active){
				if(controleMultiplier == 1){
					// Notes first shown after the maximum multiplier is reached get this tint.
					// Notes already visible at that moment are tinted in UpdateGuiMultiplier.
					NoteObjects[index].renderer.material.color = new Color(1,0.85f,0.7f,1);
				}
				// AjudaProfissional sets this name. Without this check its notes would reappear on
				// the next frame.
				if(NoteObjects[index].name != "ajudado"){
					NoteObjects[index].active = true;
					NoteObjects[index].renderer.enabled = true;
				}
				if (Player.Song.Notes[index].Length > 0f) {
					NoteObjects[index].transform.Find("Trail").renderer.enabled = true;
				}
			}
			
				// Calcula a posição da nota com base na posição atual do Song no guitarneck (0-1).
				// GetCurrentBeat(float anticipationHeight) retorna valores entre -anticipationHeight e 1 + anticipationHeight. Por isso temos que normalizar.
				float time = (noteData.Time - Player.GetCurrentBeat(false) - 0.5f) / 6f;
				Vector3 oPos = NoteObjects[index].transform.position;
				oPos.z = time * GetGuitarNeckLength();
			
			// Deixa alterar a posição do Note obtida nos cálculos objPositionNovo.
			NoteObjects[index].transform.position = oPos;
		}
	}

	// Atualiza o valor de Score no Gui.
	protected void UpdateGuiScore(){
		if(jogoMultiplayer == 1){ // envia os valores dos seus pontos para o oponente caso seja multiplayer
			PontosMPLabel.text = Mathf.Floor(Score).ToString();
			// The score is sent as plain decimal text every frame while playing. The end of the
			// song is the text "Acabou" on the same channel, so score messages must stay numeric
			// for a receiver to tell them apart.
			GPGMultiplayer.sendUnreliableRealtimeMessageToAll(System.Text.Encoding.UTF8.GetBytes(""+Mathf.Floor(Score)));
		}else{
			PontosLabel.text = Mathf.Floor(Score).ToString();
			if(Score > melhor){
				PontosMelhor.text = "BEST: "+((int)Score);
				if(explodiu == 0){
					StartCoroutine("ExplodeMelhor");
				}
			}
		}
	}
	
	protected void UpdateGuiMultiplier(){
		if(notasTotais > 0) {
			// Ceil turns the hit ratio into a whole number, so the multiplier only moves in one
			// step. With 0 hits it is 0 and is clamped up to 1. From 1 hit up to 70% of the notes
			// it is 1. Above 70% it becomes 2 and is clamped down to valor2x. For example, with
			// 100 notes, 70 hits gives ceil(1.0) = 1, and 71 hits gives ceil(1.014) = 2, which
			// becomes 1.4.
			Multiplier = Mathf.Ceil(NumNotesHit / (notasTotais * 0.7f)); // calcula quanto do total de notas o jogador esta acertando
			Multiplier = Mathf.Clamp(Multiplier, 1.0f, valor2x); // o multiplicador pode ser no maximo o valor de valor2x (bonus de musica)
			// The equality test works because Clamp returns exactly valor2x when the ratio is
			// above it. controleMultiplier latches so the sound and effects fire only once per run
			// of this component.
			if(Multiplier == valor2x && controleMultiplier == 0) { 
				// Caso o multiplicador esteja com o valor maximo ele mostra um efeito visivel e muda a 
				// cor do braco para indicar que ele conseguiu atingir o multiplicador maximo
				GameObject.Find("Bonus2x").renderer.enabled = true;
				GameObject.Find("particulas2x").renderer.particleEmitter.emit = true;
				StartCoroutine("FlameMulti");
				controleMultiplier = 1;
				audioClip = Resources.Load("Audio/pro", typeof(AudioClip)) as AudioClip;
				NGUITools.PlaySound(audioClip, 1.0F, 1.0f);
				for (int i = 0; i < NoteObjects.Count; i++) {
					Note noteData = Player.Song.Notes[i];
					if(NoteObjects[i].renderer.enabled){
						NoteObjects[i].renderer.material.color = new Color(1,1,0.8f,1);
					}
				}
			}
		} else {
			Multiplier = 1;
		}
		
		// altera a parte amarela da coluna contando a quantidade de notas acertadas para
		// mostrar ao jogador se ele esta acertando ou não o suficiente
		GameObject.Find("Preenchimento").transform.localScale = new Vector3(19,(NumNotesHit / (notasTotais * 0.7f)) * 218,1);
		if(GameObject.Find("Preenchimento").transform.localScale.y >= 218){
			GameObject.Find("Preenchimento").transform.localScale = new Vector3(19,218f,1);
		}
	}
	
	IEnumerator FlameMulti(){
		FlameBarraPoder.particleEmitter.emit = true;
		yield return null;
		FlameBarraPoder.particleEmitter.emit = false;
		yield return new WaitForSeconds(.2f);
		GameObject.Find("Flame2x").renderer.particleEmitter.emit = true;
		iTween.ScaleTo(GameObject.Find("Multiplier"),iTween.Hash("scale",new Vector3(75.5f,53f,1),"time",.5f,"easetype","easeOutElastic","oncomplete","PingPong2x","oncompletetarget",this.gameObject));
		yield return new WaitForSeconds(.2f);
		Fogo2x.Play();
	}
	/// <summary>
	/// iTween calls this by name as the oncomplete of FlameMulti, so renaming it breaks that link.
	/// </summary>
	void PingPong2x(){
		iTween.ScaleTo(GameObject.Find("Multiplier"),iTween.Hash("scale",new Vector3(85f,63f,1),"time",.5f,"loopType","pingPong"));
	}
	
	// Reaplica o offset atual da textura do objeto Guitar Neck.
	protected void UpdateNeckTextureOffset()
	{
		Vector2 oldOffset = GuitarNeckObject.renderer.material.GetTextureOffset("_MainTex");
		GuitarNeckObject.renderer.material.SetTextureOffset("_MainTex", oldOffset);
	}
	
	// Calcula o quanto que a textura do braço foi movida baseado na velocidade da música e no tempo decorrido.
	protected float GetNeckMoveOffset()
	{
		return Time.deltaTime * Player.Song.BeatsPerMinute * 0.0027777778f;
	}
	
	// Checa se o Note passado está na zona de acerto (dentro do alcance de ser acertado).
	protected bool IsInHitZone(GameObject note)
	{
		// The zone runs from z 2.3 down to -0.8, both bounds exclusive. In beats ahead of the
		// current beat this is about 1.19 down to 0.26. The miss check at 0.65 cuts the usable
		// part short (see WasNoteMissed).
		return note.transform.position.z < GetHitZoneBeginning() && note.transform.position.z > GetHitZoneEnd();
	}

	// Retorna o comprimento do objeto com o braco da guitarra (guitarneck).
	protected float GetGuitarNeckLength()
	{
		return 20f;
	}

	// Retorna a cor do String Button de acordo com o índice dele.
	public Color GetColor(int index)
	{
		// The colors array is built on first use and always holds 3 entries, read from
		// StringButton1 to StringButton3.
		if (Colors == null ||
		    Colors.Length != 3)
		{
			UpdateColorsArray();
		}
		
		return Colors[index];
	}
	
	// Retorna o Score atual.
	public float GetScore()
	{
		return Score;
	}
	
	// Retorna o maior Streak que o Player fez na música atual.
	public float GetMaximumStreak()
	{
		return MaxStreak;
	}
	
	// Retorna quantos Notes o Player acertou na música.
	public float GetNumNotesHit()
	{
		return NumNotesHit;
	}
	
	// Retorna quantos Notes o Player errou na música.
	public float GetNumNotesMissed()
	{
		return NumNotesMissed;
	}

	// Returna a posição de início das notas no braço da guitarra.
	protected Vector3 GetStartPosition(int stringIndex)
	{
		// Strings 0 to 2 sit at x -1.2, 0 and 1.2. Every note starts at z 20, the far end of the
		// neck.
		if (stringIndex == 0)
			return new Vector3(-1.2f, 0, GetGuitarNeckLength());
		if (stringIndex == 1)
			return new Vector3(0, 0, GetGuitarNeckLength());
		if (stringIndex == 2)
			return new Vector3(1.2f, 0, GetGuitarNeckLength());

		// Other indices fall back to stringIndex - 1. For example, 3 gives x 2.
		return new Vector3(stringIndex - 1, 0, GetGuitarNeckLength());
	}
	
	// Instancia uma nota de acordo com a coluna do braço ao qual ela pertence (index)
	protected GameObject InstantiateNoteFromPrefab(int stringIndex)
	{
		GameObject note = Instantiate(NotePrefab, GetStartPosition(stringIndex), Quaternion.identity) as GameObject;
		
		note.transform.Rotate(new Vector3(-90, 90, 0));
		
		return note;
	}
	
	// Cria um trail que apareça atrás da nota que seja proporcional ao tamanho dela. Por exemplo, notas
	// grandes vão ter um trail maior que notas pequenas.
	protected GameObject CreateTrailObject(GameObject noteObject, Note note)
	{
		// Short notes get no trail. Callers ignore the return value.
		if (note.Length == 0) {
			return null;
		}
		
		GameObject trail = GameObject.CreatePrimitive(PrimitiveType.Plane);
		trail.GetComponent<MeshCollider>().enabled = false;
		// Trail length grows with the note length. For example, Length 2 gives size 0.66 and a
		// local x of -15.5 * 0.66 / 2 = -5.115. As a child of the note it moves with it, and the
		// name "Trail" is how other methods find it.
		float size = 0.33f * note.Length;
		trail.transform.localScale = new Vector3(0.009f, 1.0f, size);
		trail.transform.parent = noteObject.transform;
		trail.transform.localPosition = new Vector3(-15.5f * size / 2, 0, 0);
		trail.renderer.material.color = new Color(1, 1, 0, 0.8f);
		trail.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		trail.renderer.enabled = false;
		trail.name = "Trail";
		
		return trail;
	}
	
	// Retorna o começo da hit zone (zona de acerto).
	protected float GetHitZoneBeginning()
	{
		return 2.3f;
	}
	
	// Retorna o final da hit zone (zona de acerto).
	protected float GetHitZoneEnd()
	{
		return -0.8f;
	}
	
	// IEnumerator que forca o fim da musica atingindo 6 segundos depois que a ultima nota passou
	IEnumerator forcaTermino(){
		// The 6-second wait runs in real game time after the last note resolves, and StopPlaying's
		// StopAllCoroutines cancels it.
		yield return new WaitForSeconds(6f);
		int atingiu = 0;
		// Winning needs a score strictly greater than skill.
		if(GetScore() > objPontos.skill){
			atingiu = 1;
		}
		OnSongFinished(atingiu);
	}
	
	// Coroutine que explode a milha melhor
	IEnumerator ExplodeMelhor(){
		// explodiu latches, so the best-score burst plays only once.
		explodiu = 1;
		FlameMelhor.particleEmitter.emit = true;
		yield return null;
		FlameMelhor.particleEmitter.emit = false;
	}
	
	// Chamado no termino da musica, voltar para o menu depois de uma musica
	public void OnSongFinished(int atingiu)
	{	
		// Caso os pontos dessa música tenha batido recorde, salva.
		if (!PlayerPrefs.HasKey("musica" + qualMusica) ||
		    Score > PlayerPrefs.GetInt("musica" + qualMusica))
		{
			// The record is stored truncated to an int, keyed by the playlist index.
			PlayerPrefs.SetInt("musica" + qualMusica, (int)Score);
		}
		
		if(tutorial == 0){ // Caso esteja no FIRST GIG os tutoriais finais são treinamentos para a musica
			if(atingiu == 1){
				// A win prompt is skipped if a tutorial prompt is already open.
				if(!GameObject.Find("PromptTutorial")){
					objPontos.controleTutorial = 6;
					PromptTutorial(6);
				}
			}else{
				objPontos.controleTutorial = 5;
				PromptTutorial(5);
			}
		}else if(tutorial == 1){ // Caso esteja no modulo e esteja jogando pela 2ª vez
			if(atingiu == 1){
				objPontos.controleTutorial = 6;
				PromptTutorial(6);
			}else{
				objPontos.controleTutorial = 5;
				PromptTutorial(5);
			}
		}else{
			// Guarda os dados da partida para mostrar nos resultados
			objPontos.acertos = NumNotesHit;
			objPontos.erros = NumNotesMissed;
			objPontos.possivel = notasTotais;
			objPontos.pontuacao = Score;
			if(jogoMultiplayer == 1){ // Caso seja multiplayer envia na stream que você já terminou a musica
				GPGMultiplayer.sendUnreliableRealtimeMessageToAll(System.Text.Encoding.UTF8.GetBytes("Acabou"));
			}else{ // Caso não seja multiplayer e nem tutorial acontece o processo de carregar a tela final de acordo se o jogador consegiu os pontos necessarios ou não
				atingiuMeta = atingiu;
				StartCoroutine("saiGP");
			}
			// Update in a multiplayer match leaves the screen only when both this and acabouMP are
			// "1".
			acabei = "1";
		}
	}
	
	IEnumerator saiGP(){
		// Prepara para chamar a tela de loading
		GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "TelaPrincipal";
		
		// Espera um pouco até virar totalmente preta a tela
		yield return new WaitForSeconds(1.4f);
		
		// Time.timeScale is global and outlives the scene load, so it is reset to 1 before
		// leaving.
		audio.pitch = 1f;
		Time.timeScale = 1f;
		if(GameObject.Find("particulas")){
			GameObject.Find("BonusPedal").renderer.enabled = false;
			GameObject.Find("particulas").renderer.particleEmitter.emit = false;
		}
		if(jogoMultiplayer == 1){ 
			// caso seja multiplayer compara os pontos e descobre se o jogador ganhou ou perdeu
			if(GetScore() > ObjMP.GetComponent<variaveisMPNovo>().pontosOpGameplay){
				atingiuMeta = 1;
			}
			if(atingiuMeta == 1){
				Application.LoadLevel("Ganhou");
			}else{
				Application.LoadLevel("Perdeu");	
			}
			
		}else{
			if(atingiuMeta == 1){
				Application.LoadLevel("Ganhou");
			}else{
				Application.LoadLevel("Perdeu");	
			}
		}
	}
	// fim do jogo e multiplayer
	
	// JOGADA NORMAL por NAO TER ATINGIDO OS PONTOS NECESSARIOS DA FASE
	public void AjudaProfissional(){
		if(ondeTutorial == 0){
			GameObject.Find("SetaTutorialPro").GetComponent<UISprite>().enabled = false;
			// In the first tutorial, using the help resumes the song and queues tutorial 32, which
			// pauses again after 4 seconds.
			GameObject.Find("Guitar").GetComponent<SongPlayer>().Play();
			GameObject.Find("Guitar").GetComponent<GuitarGameplay>().TutorialViaBotao(32);
		}
		
		for (int i = 0; i < NoteObjects.Count; i++)
			{
				// Pega o Note na posição (index) da lista de Notes.
				Note note = Player.Song.Notes[i];
				
				// Marca as notas como acertadas e toca as animacoes (Notes e particulas)
				if(NoteObjects[i].renderer.enabled){
					
					Score += valorNota * multJogador * Multiplier * valorBullet; // adiciona os pontos ao score do jogador
					Streak++; // adiciona uma unidade a Streak do jogador
					NumNotesHit++; // adiciona uma nota de acerto

					if (Streak > MaxStreak) {
						MaxStreak = Streak; // verifica se foi o maior combo até o momento
					}

					if (Player.Song.Notes[i].Length > 0f) {
						StartTrailHitRoutineForNote(i); // caso seja uma nota grande, comeca a particula que cai pelo braco
					} else {
						ShowFireParticlesForNote(i); // caso não seja uma nota grande mostra a parte das particulas normais
					}
					// Helped notes count as hits at the current multiplier, which is not
					// recomputed per note. The rename keeps them from being shown again.
					NoteObjects[i].name = "ajudado";
					NoteObjects[i].renderer.enabled = false;
					NoteObjects[i].active = false;
				}
			}
		// One extra note value is added on top of the helped notes. This matches the "+" value
		// shown to the player.
		Score += valorNota * multJogador * Multiplier * valorBullet; // adiciona os pontos ao score do jogador

		// Faz o braço da guitarra balançar para dar impressão de que acertou as notas
		iTween.ShakePosition(GameObject.Find("Braco"),iTween.Hash("y",0.03f,"time",.5f));
		
		// esconde o pedal ajuda e sua porta
		Ajuda.collider.enabled = false;
		GameObject.Find("FundoAjuda").GetComponent<UISprite>().enabled = false;
		// diminiu 1 ajuda de PRO do usuario
		PlayerPrefs.SetInt("ajudaPro", PlayerPrefs.GetInt("ajudaPro") - 1);
		// som de isqueiro aceso
		audioClip = Resources.Load("Audio/LevelSom", typeof(AudioClip)) as AudioClip;
		NGUITools.PlaySound(audioClip, 0.9F, 1.0f);
		// valor da ajuda (valor de uma nota com os multiplicadores da jogada)
		float valor = Mathf.Round(valorNota * multJogador * Multiplier * valorBullet);
		// The shown value is rounded. The label shrinks at 10 and again at 100 to fit the extra
		// digits.
		PontosAjudaLabel.text = "+"+valor.ToString();
		// ajusta o tamanho da string de acordo com o tamanho do numero
		if(valor < 10){
			GameObject.Find("PontosAjudaTxt").transform.localScale = new Vector3(55f,55f,1f);
		}else if(valor < 100){
			GameObject.Find("PontosAjudaTxt").transform.localScale = new Vector3(50f,50f,1f);	
		}else{
			GameObject.Find("PontosAjudaTxt").transform.localScale = new Vector3(40f,40f,1f);	
		}
		// faz aparecer a string e as particulas vermelhas de fogo
		StartCoroutine("ParticulaAjuda");
		// faz aparecer a string
		iTween.ScaleTo(GameObject.Find("PontosAjuda"),iTween.Hash("scale",new Vector3(1,1,1),"time",1,"islocal",true,"easetype","easeOutElastic","oncomplete","EncerraAjuda","oncompletetarget",this.gameObject));
		GameObject.Find("FlamePontosAjuda").particleEmitter.emit = true;
		// reseta os raios das colunas
		RaioCordasCentro.transform.localScale = new Vector3(0,0,0);
		RaioCordasEsquerda.transform.localScale = new Vector3(0,0,0);
		RaioCordasDireita.transform.localScale = new Vector3(0,0,0);
	}
	/// <summary>
	/// iTween calls this by name as the oncomplete in AjudaProfissional, so renaming it breaks that
	/// link.
	/// </summary>
	IEnumerator EncerraAjuda(){
		yield return new WaitForSeconds(2.0f);	
		// recolhe a string
		iTween.ScaleTo(GameObject.Find("PontosAjuda"),iTween.Hash("scale",new Vector3(0f,0f,0f),"time",.5f,"islocal",true,"easetype","easeInBack"));
		GameObject.Find("FlamePontosAjuda").particleEmitter.emit = false;
	}
	IEnumerator ParticulaAjuda(){
		FlameAjuda.particleEmitter.emit = true;
		yield return null;
		FlameAjuda.particleEmitter.emit = false;
	}
	
	
	IEnumerator CarregaFotoFace(){
		yield return www;
		GameObject.Find("MeuPersonagemFaceOP").GetComponent<UITexture>().mainTexture = www.texture;
	}
	
	public void PerdePonto(){
		if(venceu == 0){ // caso o jogador ainda não esteja atingido a meta ele pode perder aos poucos os pontos por errar uma nota
			if(Score > 0){
				// Takes 20% of one note's current value, floored at 0. The deduction applies only
				// while venceu is 0, but the streak is reset in every case.
				Score -= valorNota * multJogador * Multiplier * valorBullet * 0.2f;
			}
			if(Score < 0){
				Score = 0;	
			}
		}
		Streak = 0;	
	}
	
	#region TUTORIAIS
	public void TutorialViaBotao(int qualTutorial){
		StartCoroutine(Tutorial(qualTutorial));
		Resources.UnloadUnusedAssets();
	}
	
	// lista de Tutoriais
	public IEnumerator Tutorial(int qualTutorial){
		
		if(qualTutorial == 1000){
			PromptTutorial(1000);
			objPontos.controleTutorial = 1000;
		}
		
		// prompt que explica as notas quando começa a musica
		if(qualTutorial == 0){
			PromptTutorial(0);
			objPontos.controleTutorial = 0;
			Player.Pause();
			KeyboardControl.controlaTutorial = 1;
			GameObject.Find("SetaTutorial").GetComponent<UISprite>().enabled = true;
			iTween.MoveTo(GameObject.Find("SetaTutorial"),iTween.Hash("position",new Vector3(-205,235,-275),"time",.5f,"islocal",true,"loopType","pingPong"));
		}
		
		// prompt caso demore muito para acertar a nota
		if(qualTutorial == 1){
			if(GameObject.Find("PromptTutorial")) {
				Destroy(GameObject.Find("PromptTutorial"));	
			}
			GameObject.Find("SetaTutorial").GetComponent<UISprite>().enabled = false;
			yield return new WaitForSeconds(0.1f);
			Player.Pause();
			objPontos.controleTutorial = 1;
			PromptTutorial(1);
		}
		
		// Prompt dos pedais
		if(qualTutorial == 2){
			// Each prompt waits a fixed time before pausing the song: 0.1 s for 1, 2.6 s for 2,
			// 4.4 s for 3 and 4 s for 32. Tutorials 0 and 1000 do not wait.
			yield return new WaitForSeconds(2.6f);
			objPontos.controleTutorial = 2;
			PromptTutorial(2);
			Player.Pause();
			Bullet.GetComponent<UIButton>().isEnabled = true;
			GameObject.Find("FundoPedal").GetComponent<UISprite>().enabled = true;
			GameObject.Find("SetaTutorialPedal").GetComponent<UISprite>().enabled = true;
			iTween.MoveTo(GameObject.Find("SetaTutorialPedal"),iTween.Hash("position",new Vector3(GameObject.Find("SetaTutorialPedal").transform.localPosition.x,537f,-275),"time",.5f,"islocal",true,"loopType","pingPong"));
		}
		
		// Prompt da ajuda dos PROS
		if(qualTutorial == 3){
			yield return new WaitForSeconds(4.4f);
			objPontos.controleTutorial = 3;
			PromptTutorial(3);
			Player.Pause();
			Ajuda.GetComponent<UIButton>().isEnabled = true;
			GameObject.Find("FundoAjuda").GetComponent<UISprite>().enabled = true;
			GameObject.Find("SetaTutorialPro").GetComponent<UISprite>().enabled = true;
			iTween.MoveTo(GameObject.Find("SetaTutorialPro"),iTween.Hash("position",new Vector3(GameObject.Find("SetaTutorialPro").transform.localPosition.x,223f,-275),"time",.5f,"islocal",true,"loopType","pingPong"));
		}
		// Prompt do pular nota caso toque na mesma coluna que a nota que iria cair
		if(qualTutorial == 32){
			yield return new WaitForSeconds(4f);
			objPontos.controleTutorial = 32;
			PromptTutorial(32);
			Player.Pause();
		}
	}
	
	// Prompts que iniciam os Tutoriais
	public void PromptTutorial(int qualTutorial){
		// This keeps a single object named PromptTutorial, which other code finds by that name.
		if(GameObject.Find("PromptTutorial")) {
			Destroy(GameObject.Find("PromptTutorial"));	
		}
		switch(qualTutorial){
			case 1000: // TUTORIAL PULAR DIREITO
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
			case 0: // TUTORIAL DAS NOTAS
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
			case 1: // TUTORIAL CASO DEMORE MUITO PARA ACERTAR A NOTA
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
			case 2: // TUTORIAL PEDAIS
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
			case 3: // TUTORIAL DOS PROS
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
			case 32: // TUTORIAL PULAR NOTA
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
			case 4: // TUTORIAL MULTIPLAYER
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
			case 5: // TUTORIAL QUANDO PERDE (APRENDE A TOCAR A MUSICA PARA TENTAR NOVAMENTE)
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
			case 6: // TUTORIAL QUANDO GANHA (APRENDE A TOCAR A MUSICA PARA TENTAR NOVAMENTE)
			prompt = Instantiate(Resources.Load("UI/PromptTutorial")) as GameObject;
			break;
		}
		prompt.name = "PromptTutorial";
		prompt.transform.parent = GameObject.Find("CameraPrompt").transform;
		prompt.transform.localPosition = new Vector3(0,0,-300);
		prompt.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		prompt.transform.FindChild("Titulo").GetComponent<carregaTexto>().TextoDinamico("tutTitulo"+qualTutorial); // carrega o texto da linguagem que o jogador esta jogando
		prompt.transform.FindChild("Frase").GetComponent<carregaTexto>().TextoDinamico("tutTexto"+qualTutorial);
		iTween.ScaleTo(prompt,iTween.Hash("scale",new Vector3(1,1,1),"time",.5f,"easetype","easeOutBack"));

		// desativa o botão OK caso seja um requisito para continuar a onda e o de RETRY caso seja um tutorial que precise parar a onda
		switch(qualTutorial){
			case 1000: 
				prompt.transform.FindChild("Retry").collider.enabled = false;
				GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
				break;
			case 0: 
				prompt.transform.FindChild("Retry").collider.enabled = false;
				GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
				break;
			case 1: 
				prompt.transform.FindChild("Retry").collider.enabled = false;
				GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
				break;
			case 2: 
				prompt.transform.FindChild("Retry").collider.enabled = false;
				GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
				break;
			case 3: 
				prompt.transform.FindChild("Retry").collider.enabled = false;
				GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
				break;
			case 32: 
				prompt.transform.FindChild("Retry").collider.enabled = false;
				GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
				break;
			case 4: 
				prompt.transform.FindChild("Retry").collider.enabled = false;
				GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
				GameObject.Find("LabelRetry").GetComponent<UILabel>().text = "";
				break;
			case 5:
				// Only tutorial 5 keeps Retry and removes Ok. Every other case removes Retry.
				prompt.transform.FindChild("Ok").collider.enabled = false;
				GameObject.Find("BackgroundOk").GetComponent<UISlicedSprite>().enabled = false;
				GameObject.Find("LabelOk").GetComponent<UILabel>().text = "";
				break;
			case 6:
				prompt.transform.FindChild("Retry").collider.enabled = false;
				GameObject.Find("BackgroundRetry").GetComponent<UISlicedSprite>().enabled = false;
				
				break;
				
		}

		// Passing true includes inactive children, so the whole prompt moves to layer 10.
		Transform[] trans = prompt.GetComponentsInChildren<Transform>(true);
         // set all children to layer 10
         foreach( Transform t in trans ) {
             t.gameObject.layer = 10;	

		}
	}
	#endregion
	
		
		
}
