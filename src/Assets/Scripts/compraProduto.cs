/*
 * Handles the Yes/No buttons of the timed upgrade purchase prompt. On Yes it reads the currency
 * from carregaUpgrades and works out the next level from PlayerPrefs. It charges that level's
 * "Estrela" price if the player can afford it. Success closes the prompt and records the purchase
 * in Comprou; a shortfall hides the panel and then shows the insufficient-funds message via
 * SemDinheiro.
 */
using UnityEngine;
using System.Collections;

public class compraProduto : MonoBehaviour {

    public carregaUpgrades objeto;
    private string tipoMoeda;
    private string qualLoja;
    private variaveisProdutos componente;
    private int level;

    private void OnClick()
    {
        tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>().tipoMoeda;

        // The component sits on both buttons; its GameObject's name decides whether this is a
        // confirm.
        if (name == "Yes")
        {

            objeto = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>();
            qualLoja = objeto.lojaAtual;

            // The key is the lowercased shop name plus guitar index. A stored 2 gives level 3 and
            // the price from the Estrela3 object; no key means level 1.
            if (PlayerPrefs.HasKey(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso").ToString()))
            {
                level = PlayerPrefs.GetInt(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso").ToString()) + 1;
                componente = GameObject.Find("Estrela" + level).GetComponent<variaveisProdutos>();
            }
            else
            {
                level = 1;
                componente = GameObject.Find("Estrela1").GetComponent<variaveisProdutos>();
            }

            // At most one branch runs because tipoMoeda holds a single value. A zero cost in the
            // chosen currency matches neither branch, and the prompt stays open.
            if (tipoMoeda == "CompraDinheiro" && componente.preco > 0)
            {
                if (PlayerPrefs.GetInt("dinheiro") >= componente.preco)
                {
                    PlayerPrefs.SetInt("dinheiro", PlayerPrefs.GetInt("dinheiro") - componente.preco);

                    iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));

                    StartCoroutine(Comprou());
                }
                else
                {

                    // The insufficient-funds message is shown only after this panel has shrunk,
                    // through the oncomplete callback.
                    iTween.ScaleTo(GameObject.Find("CompraProduto"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
                }
            }
            if (tipoMoeda == "CompraEstrelas" && componente.estrelas > 0)
            {
                if (PlayerPrefs.GetInt("estrelas") >= componente.estrelas)
                {
                    PlayerPrefs.SetInt("estrelas", PlayerPrefs.GetInt("estrelas") - componente.estrelas);

                    iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));

                    StartCoroutine(Comprou());
                }
                else
                {

                    iTween.ScaleTo(GameObject.Find("CompraProduto"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
                }
            }
        }
        else
        {

            iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
        }
    }

    IEnumerator Comprou()
    {
        // Waits out the half-second prompt close before swapping the buy buttons for the timer
        // button.
        yield return new WaitForSeconds(.5f);
        iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position", new Vector3(238, -500, 80), "time", 1, "islocal", true));
        iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position", new Vector3(238, -500, 80), "time", 1, "islocal", true));
        iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position", new Vector3(187, 266, 80), "time", .6f, "islocal", true));

        PlayerPrefs.SetInt(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso").ToString() + "Comprado", level);
        PlayerPrefs.SetInt("poder" + qualLoja + PlayerPrefs.GetInt("guitarraEmUso").ToString() + "Comprado", componente.skill);
        // Stores the finish time as now plus tempo seconds; e.g. tempo 3600 gives a time one hour
        // ahead. In .NET the '/' and ':' in this pattern take the current culture's separators.
        PlayerPrefs.SetString(qualLoja.ToLower() + PlayerPrefs.GetInt("guitarraEmUso").ToString() + "Tempo", System.DateTime.Now.AddSeconds(componente.tempo).ToString("dd/MM/yyyy-HH:mm:ss"));
    }

    void FechaPrompt()
    {
        // Removes the whole prompt once the close tween finishes.
        DestroyImmediate(GameObject.Find("PromptPadrao"));
        Resources.UnloadUnusedAssets();
    }

    void SemDinheiro()
    {
        // Spawns the message under PromptBox at its origin, then pops it in from zero scale.
        GameObject dinheiroPrefab = Instantiate(Resources.Load("UI/DinheiroInsuficiente")) as GameObject;
        dinheiroPrefab.name = "DinheiroInsuficiente";
        dinheiroPrefab.transform.parent = GameObject.Find("PromptBox").transform;
        dinheiroPrefab.transform.localPosition = new Vector3(0, 0, 0);
        dinheiroPrefab.transform.localScale = new Vector3(1, 1, 1);

        iTween.ScaleFrom(dinheiroPrefab, iTween.Hash("scale", new Vector3(0, 0, 0), "time", .5f, "easetype", "easeOutBack"));
    }

}
