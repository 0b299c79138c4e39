/*
 * Fills the instrument purchase prompt for the instrument picked in the shop. Start reads the
 * currency, instrument name and current shop from carregaInstrumentos on "Main Camera", then reads
 * that instrument's variaveisInstrumentos values. If that same instrument is already waiting for
 * delivery, the purchase panel is hidden. Otherwise the photo, name, points, delivery time and
 * price are written into the prompt's labels.
 */
using UnityEngine;

public class promptInstrumentos : MonoBehaviour {
	

	string tipoMoeda;
	string instrumento;
	string tipoInstrumento;
	variaveisInstrumentos componente;
	// Use this for initialization
	void Start ()
	{
		tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaInstrumentos>().tipoMoeda;
		instrumento = GameObject.Find("Main Camera").GetComponent<carregaInstrumentos>().instrumento;
		tipoInstrumento = GameObject.Find("Main Camera").GetComponent<carregaInstrumentos>().lojaAtual;
		componente = GameObject.Find(instrumento).GetComponent<variaveisInstrumentos>();
		
		// All three checks must hold: a delivery time is stored for this shop, it is not "0", and
		// the bought item is this instrument.
		if(PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Tempo") != "0" && PlayerPrefs.GetString(tipoInstrumento.ToLower()+"Comprado") == instrumento && PlayerPrefs.HasKey(tipoInstrumento.ToLower()+"Tempo")) {
			
			GameObject.Find("CompraInstrumento").transform.localScale = new Vector3(0, 0, 0);
			
		} else {
			GameObject.Find("Foto").GetComponent<UISprite>().spriteName = instrumento.ToUpper();
			GameObject.Find("NomeInstrumento").GetComponent<UILabel>().text = componente.nomeJogo;
			GameObject.Find("Skills").GetComponent<UILabel>().text = GameObject.Find("Skills").GetComponent<UILabel>().text + componente.pontos.ToString();
			// tempo is in seconds, so 3725 is shown as "01:02:05".
			System.TimeSpan t = System.TimeSpan.FromSeconds(componente.tempo);
			GameObject.Find("TempodeCompra").GetComponent<UILabel>().text = GameObject.Find("TempodeCompra").GetComponent<UILabel>().text + "\n" + t.ToString();
			
			if(tipoMoeda == "CompraDinheiro") {
				GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = "$ " + componente.preco.ToString();
				GameObject.Find("TipoDeCompra").GetComponent<UISprite>().spriteName = "DINHEIRO";
				GameObject.Find("BotaoDeCompra").GetComponent<UISlicedSprite>().spriteName = "COMPRA";
			} else {
				GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = "$ " + componente.estrelas.ToString();
				GameObject.Find("TipoDeCompra").GetComponent<UISprite>().spriteName = "ESTRELA";
				GameObject.Find("BotaoDeCompra").GetComponent<UISlicedSprite>().spriteName = "COMPRAESTRELAS";
			}
		}
	}
}
