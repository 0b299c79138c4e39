/*
 * Holds the chosen stage's settings, the match result, control flags and equipment points on one
 * object that survives scene loads, so later screens can read and write them. Awake loads every
 * equipment points field from PlayerPrefs and then sums them into pontosTotais through
 * AtualizaPontos. Code that changes a points field afterwards has to call AtualizaPontos again, or
 * pontosTotais keeps the old sum.
 */
using UnityEngine;
using System.Collections;

// Fica no "ObjPontos" e passa de uma tela para outra:
// guarda a fase escolhida, o resultado da partida e os pontos do equipamento
public class somaPontos : MonoBehaviour {
	
	//Fase
	public string fase = "";
	public int nivel;
	public int skill;
	public float multiplier;
	public int dinheiro;
	public int fans;
	public int level;
	public Color corFase;
	public int multiplayer;
	public int specialretry;
	public int retry;
	
	//Resultado da partida
	public float pontuacao;
	public float acertos;
	public float erros;
	public int possivel;
	
	//Controles
	public int derrotas;
	public int derrotasFases;
	public int controleTutorial;
	public int controlePrompts;
	public int controleFases;
	public int desconectou;
	public int mostraAds;
	public int contectadoMP;
	public string idConvite = "";
	
	//Pontos do equipamento
	public int pontosGuitarra;
	public int pontosAdesivo;
	public int pontosCaptador;
	public int pontosPalheta;
	public int pontosCordas;
	public int pontosPedal;
	public int pontosBaixo;
	public int pontosAmplificador;
	public int pontosBateria;
	public int pontosVocal;
	public int pontosBaixista;
	public int pontosBaterista;
	public int pontosRoadie;
	public int pontosProdutor;
	public int pontosEmpresario;
	public int pontosTotais;
	
	void Awake () {
		// Without this, the object and all the values below would be destroyed on the next
		// Application.LoadLevel.
		DontDestroyOnLoad(gameObject);
		
		//guitarra em uso e seus upgrades
		pontosGuitarra = PlayerPrefs.GetInt("pontosGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"));
		pontosAdesivo = PlayerPrefs.GetInt("poderAdesivos" + PlayerPrefs.GetInt("guitarraEmUso"));
		pontosCaptador = PlayerPrefs.GetInt("poderCaptadores" + PlayerPrefs.GetInt("guitarraEmUso"));
		pontosPalheta = PlayerPrefs.GetInt("poderPalhetas" + PlayerPrefs.GetInt("guitarraEmUso"));
		pontosCordas = PlayerPrefs.GetInt("poderCordas" + PlayerPrefs.GetInt("guitarraEmUso"));
		
		//instrumentos, musicos e managers entregues
		pontosPedal = PlayerPrefs.GetInt("pedaisPontos");
		pontosBaixo = PlayerPrefs.GetInt("baixosPontos");
		pontosAmplificador = PlayerPrefs.GetInt("amplificadoresPontos");
		pontosBateria = PlayerPrefs.GetInt("bateriasPontos");
		pontosVocal = PlayerPrefs.GetInt("vocaisPontos");
		pontosBaixista = PlayerPrefs.GetInt("baixistasPontos");
		pontosBaterista = PlayerPrefs.GetInt("bateristasPontos");
		pontosRoadie = PlayerPrefs.GetInt("roadiesPontos");
		pontosProdutor = PlayerPrefs.GetInt("produtoresPontos");
		pontosEmpresario = PlayerPrefs.GetInt("empresariosPontos");
		
		AtualizaPontos();
	}
	
	/// <summary>
	/// Sums all fifteen points fields, for example guitar 10, captador 5 and pedal 3 with the rest
	/// at 0 gives 18. The sum is plain int addition, so a total past int.MaxValue wraps around
	/// without an error.
	/// </summary>
	public void AtualizaPontos () {
		pontosTotais = pontosGuitarra + pontosAdesivo + pontosCaptador + pontosPalheta + pontosCordas
			+ pontosPedal + pontosBaixo + pontosAmplificador + pontosBateria
			+ pontosVocal + pontosBaixista + pontosBaterista
			+ pontosRoadie + pontosProdutor + pontosEmpresario;
	}
}
