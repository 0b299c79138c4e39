/*
 * Handles the Yes/No buttons of the sticker purchase prompt. On Yes it looks up the sticker named
 * by carregaUpgrades.upgrade, whose costs carregaUpgrades has already raised for the guitar's
 * tier. It charges it in the chosen currency and, through Comprou, saves it for the guitar in use
 * and shows it on the miniature. The special sticker "adesivo00" instead clears the saved sticker
 * and its points. The saved keys are the ones carregaUpgrades reads to restore the sticker.
 */
using UnityEngine;
using System.Collections;

public class compraUpgrade : MonoBehaviour {

    public carregaUpgrades objeto;
    public GameObject guitarra;
    private Color corAtual;
    private variaveisProdutos componente;
    public string qualLoja;
    public string tipoMoeda;
    public string upgrade;

    private void OnClick()
    {
        tipoMoeda = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>().tipoMoeda;

        if (name == "Yes")
        {
            objeto = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>();
            upgrade = objeto.upgrade;

            // upgrade names a scene object carrying the sticker's variaveisProdutos.
            componente = GameObject.Find(upgrade).GetComponent<variaveisProdutos>();

            // "adesivo00" means remove: it skips payment and takes the else branch below.
            if (componente.nome != "adesivo00")
            {
                // Only the branch matching tipoMoeda can run. A zero cost in that currency does
                // nothing and leaves the prompt open.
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

                        // Hides the sticker panel and, once shrunk, calls SemDinheiro to show the
                        // message.
                        iTween.ScaleTo(GameObject.Find("CompraAdesivo"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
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

                        iTween.ScaleTo(GameObject.Find("CompraAdesivo"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .3f, "oncomplete", "SemDinheiro", "oncompletetarget", gameObject));
                    }
                }
            } else {

                iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
                // Deletes both per-guitar keys, so carregaUpgrades treats this guitar as having no
                // sticker on the next load.
                PlayerPrefs.DeleteKey("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString());
                PlayerPrefs.DeleteKey("poderAdesivos"+PlayerPrefs.GetInt("guitarraEmUso").ToString());
                guitarra = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString())+"Miniatura");
                // Spins the miniature while the sticker fades out.
                iTween.RotateTo(guitarra,iTween.Hash("rotation",new Vector3(720,180,180),"time",2));
                
                GameObject child = GameObject.Find("adesivoMiniatura");
                child.renderer.material.SetColor("_Color", new Color(1,1,1,0));
                // Zeroes the sticker's share of the score and recalculates the total.
                GameObject.Find("ObjPontos").GetComponent<somaPontos>().pontosAdesivo = 0;
                GameObject.Find("ObjPontos").GetComponent<somaPontos>().AtualizaPontos();
                
                
            }
        }
        else
        {

            iTween.ScaleTo(GameObject.Find("PromptBox"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", .5f, "easetype", "easeInBack", "oncomplete", "FechaPrompt", "oncompletetarget", gameObject));
        }
    }

    IEnumerator Comprou()
    {

        // Unlike compraProduto, this starts moving the buttons at once, without waiting for the
        // prompt to close.
        iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position", new Vector3(238, -500, 80), "time", .6f, "islocal", true));
        iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position", new Vector3(238, -500, 80), "time", .6f, "islocal", true));
        
        // The sticker name and its tier-scaled skill are saved under the guitar index, e.g.
        // "adesivoGuitarra3".
        PlayerPrefs.SetString("adesivoGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString(),upgrade);
        PlayerPrefs.SetInt("poderAdesivos"+PlayerPrefs.GetInt("guitarraEmUso").ToString(),componente.skill);
        
        guitarra = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra"+PlayerPrefs.GetInt("guitarraEmUso").ToString())+"Miniatura");
        iTween.RotateTo(guitarra,iTween.Hash("rotation",new Vector3(720,180,180),"time",2));

        iTween.MoveTo(GameObject.Find("BotaoJaComprada"), iTween.Hash("position", new Vector3(187, 266, 80), "time", .6f, "islocal", true));

        // The half-second pause puts the sticker change mid-spin.
        yield return new WaitForSeconds(.5f);
        GameObject child = GameObject.Find("adesivoMiniatura");
        child.renderer.material.SetColor("_Color", new Color(1,1,1,1));
        // Shows the sticker by restoring full alpha and loading its texture from Adesivos/<name>.
        child.renderer.material.mainTexture = Resources.Load("Adesivos/"+upgrade) as Texture;
        // Keeps carregaUpgrades' current sticker in step with the purchase.
        objeto.adesivo = upgrade;
        GameObject.Find("ObjPontos").GetComponent<somaPontos>().pontosAdesivo = componente.skill;
        GameObject.Find("ObjPontos").GetComponent<somaPontos>().AtualizaPontos();
        
    }

    void FechaPrompt()
    {
        // Runs as the prompt-close tween's callback and removes the prompt.
        DestroyImmediate(GameObject.Find("PromptPadrao"));
        Resources.UnloadUnusedAssets();
    }

    void SemDinheiro()
    {
        // Spawns the insufficient-funds message inside PromptBox and pops it in from zero scale.
        GameObject dinheiroPrefab = Instantiate(Resources.Load("UI/DinheiroInsuficiente")) as GameObject;
        dinheiroPrefab.name = "DinheiroInsuficiente";
        dinheiroPrefab.transform.parent = GameObject.Find("PromptBox").transform;
        dinheiroPrefab.transform.localPosition = new Vector3(0, 0, 0);
        dinheiroPrefab.transform.localScale = new Vector3(1, 1, 1);

        iTween.ScaleFrom(dinheiroPrefab, iTween.Hash("scale", new Vector3(0, 0, 0), "time", .5f, "easetype", "easeOutBack"));
    }

}
