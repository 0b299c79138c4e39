/*
 * Toggles a close-up of the guitar in use. With controle at 0, a click applies the saved sticker,
 * moves the guitar to z -11.33, hides the store UI and shows Face. With controle at 1, it restores
 * the UI and returns the guitar to z -8.9. In the sticker store, it also recenters the sticker
 * list on the chosen sticker. The guitar object is found by its saved name plus "PF".
 */
using UnityEngine;

public class zoomGuitarra : MonoBehaviour
{
    public int controle;
    string qualAtual;

    Vector3 posTiers;
    Vector3 posPoderes;
    Vector3 posCores;
    Vector3 posBaixo;
    Vector3 posCompra;
    Vector3 posVolta;

    GameObject guitarra;

    carregaUpgrades objeto;

    void Start()
    {
        // Store state, including lojaAtual and the chosen adesivo, comes from carregaUpgrades on
        // Main Camera. Logo, Face and TiraFoto start hidden.
        objeto = GameObject.Find("Main Camera").GetComponent<carregaUpgrades>();
        GameObject.Find("Logo").transform.localScale = new Vector3(0, 0, 0);
        GameObject.Find("Face").transform.localScale = new Vector3(0, 0, 0);
        GameObject.Find("TiraFoto").transform.localScale = new Vector3(0, 0, 0);
    }

    void OnClick()
    {

        qualAtual = PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso"));

        //Guitarra Vai Ficar 3D pra Customizar
        if (controle == 0)
        {

            //PEGA A TEXTURA
            if (PlayerPrefs.HasKey("adesivoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")))
            {
                // The texture is loaded from Resources/Adesivos using carregaUpgrades.adesivo, not
                // the saved key. It is set on each direct child named adesivo.
                guitarra = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")) + "PF");

                foreach (Transform pecas in guitarra.transform)
                {
                    if (pecas.name == "adesivo")
                    {
                        pecas.renderer.material.mainTexture = Resources.Load("Adesivos/" + objeto.adesivo) as Texture;
                    }
                }

                // Fades the sticker in when one is saved and out otherwise.
                iTween.ColorTo(GameObject.Find("adesivo"), iTween.Hash("color", new Color(1, 1, 1, 1), "time", 0.3f));
            }
            else
            {
                iTween.ColorTo(GameObject.Find("adesivo"), iTween.Hash("color", new Color(1, 1, 1, 0), "time", 0.3f));
            }

            iTween.MoveTo(GameObject.Find(qualAtual + "PF"), iTween.Hash("position", new Vector3(0.3f, 1, -11.33f), "time", 1));

            // Zero scale hides these UI groups; zooming out restores UIPadrao to 568 and the
            // anchors to 1.
            GameObject.Find("UIPadrao").transform.localScale = new Vector3(0, 0, 0);

            GameObject.Find("AnchorPoderes").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("AnchorMarcasCores").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("AnchorLoja").transform.localScale = new Vector3(0, 0, 0);

            GameObject.Find("Face").transform.localScale = new Vector3(1, 1, 1);
            controle = 1;
            GameObject.Find("SpriteZoom").GetComponent<UISprite>().spriteName = "ZOOMOUT";
        }
            //Guitarra Volta pro centro
        else
        {
            GameObject.Find("UIPadrao").transform.localScale = new Vector3(568, 568, 568);

            GameObject.Find("AnchorPoderes").transform.localScale = new Vector3(1, 1, 1);
            GameObject.Find("AnchorMarcasCores").transform.localScale = new Vector3(1, 1, 1);
            GameObject.Find("AnchorLoja").transform.localScale = new Vector3(1, 1, 1);

            iTween.MoveTo(GameObject.Find(qualAtual + "PF"), iTween.Hash("position", new Vector3(0.3f, 1.390f, -8.9f), "time", 1));


            GameObject.Find("Face").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("TiraFoto").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("SpriteZoom").GetComponent<UISprite>().spriteName = "ZOOMIN";
            controle = 0;

            if (objeto.lojaAtual == "Adesivos")
            {
                if (PlayerPrefs.HasKey("adesivoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")))
                {
                    // The saved sticker value is the name of its button in the grid. clicado and
                    // objeto are set before Recenter, which centers that button. With no saved
                    // sticker, adesivo01 is centered.
                    GameObject botaoAdesivo = GameObject.Find(PlayerPrefs.GetString("adesivoGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")));

                    GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().clicado = 1;
                    GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().objeto = botaoAdesivo.transform;
                    GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().Recenter();

                    
                }
                else
                {
                    GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().clicado = 1;
                    GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().objeto = GameObject.Find("adesivo01").transform;
                    GameObject.Find("GridAdesivos").GetComponent<UICenterOnChild>().Recenter();
                }
               

            }
        }
    }
}
