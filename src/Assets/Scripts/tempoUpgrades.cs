/*
 * Drives the upgrade store panel for the guitar in use, keeping its state in PlayerPrefs keys
 * built from the lowercased store name plus the guitar index. Each frame, Update takes the store
 * name from carregaUpgrades. While a bought upgrade's finish time lies ahead, it writes the
 * remaining time to the BotaoTempo prompt and the TempoUpgrade label. AtualizaCompras reads the
 * current level from the same keys. It scales the next level's costs and stats by guitar tier and
 * lays out the bars, buy buttons and stars.
 */
using UnityEngine;
using System;

public class tempoUpgrades : MonoBehaviour
{
    /// <summary>
    /// Finish time of the pending upgrade, parsed again every frame from the stored Tempo string.
    /// </summary>
    private DateTime horaRecebimento;
    public carregaUpgrades objeto;

    private string tipoUpgrade;
    private string tempoFinal;
    public variaveisProdutos componente;
    private variaveisGuitarras guita;
    private int tierGuita;
    /// <summary>
    /// Percentage added to the next level's price, stars and skill; set from the guitar tier in
    /// AtualizaCompras.
    /// </summary>
    private float pct;

    private void Awake()
    {
        objeto = GetComponent<carregaUpgrades>();

    }
    void Update()
    {
        tipoUpgrade = objeto.lojaAtual;
        
        // A countdown needs three things: the Comprado key must exist, the Tempo string must not
        // be "0", and the Comprado value must be nonzero.
        if (PlayerPrefs.HasKey(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso") + "Comprado"))
        {
            if (PlayerPrefs.GetString(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso") + "Tempo") != "0")
            {
                if (PlayerPrefs.GetInt(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso") + "Comprado") != 0)
                {
                    // The stored time must match day/month/year-hour:minute:second exactly, or
                    // ParseExact throws and the rest of this Update is skipped.
                    horaRecebimento = DateTime.ParseExact(PlayerPrefs.GetString(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso") + "Tempo"), "dd/MM/yyyy-HH:mm:ss", null);
                    // After the finish time passes, nothing here runs, so the label keeps its last
                    // text.
                    if (horaRecebimento > System.DateTime.Now)
                    {
                        TimeSpan diferenca = horaRecebimento.Subtract(System.DateTime.Now);    //quanto tempo falta pra acabar

                        // Gives the prompt the pending Comprado value, the key prefix and the
                        // remaining seconds, refreshed every frame.
                        GameObject.Find("BotaoTempo").GetComponent<PromptPadrao>().nomeProduto = PlayerPrefs.GetInt(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso") + "Comprado").ToString();
                        GameObject.Find("BotaoTempo").GetComponent<PromptPadrao>().tipoProduto = tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso");
                        GameObject.Find("BotaoTempo").GetComponent<PromptPadrao>().tempoProduto = diferenca.TotalSeconds.ToString();

                        tempoFinal = string.Empty;
                        // Hours come from TotalHours truncated, so a 26-hour wait shows 26 rather
                        // than wrapping at a day, and a zero hour part is dropped. For example, 1h
                        // 5m 3s gives "1:05:03" and 9m 7s gives "09:07".
                        if (((int)diferenca.TotalHours).ToString() != "0")
                        {
                            tempoFinal += ((int)diferenca.TotalHours).ToString() + ":";
                        }

                        if (diferenca.Minutes < 10)
                        {
                            tempoFinal += "0" + diferenca.Minutes.ToString() + ":";
                        }
                        else
                        {
                            tempoFinal += diferenca.Minutes.ToString() + ":";
                        }

                        if (diferenca.Seconds < 10)
                        {
                            tempoFinal += "0" + diferenca.Seconds.ToString();
                        }
                        else
                        {
                            tempoFinal += diferenca.Seconds.ToString();
                        }

                        GameObject.Find("TempoUpgrade").GetComponent<UILabel>().text = tempoFinal;
                    }
                }


            }
        }
    }

    /// <summary>
    /// Uses tipoUpgrade, which only Update sets, so Update must have run first. The guitar object
    /// is found by its saved name plus "PF".
    /// </summary>
    public void AtualizaCompras()
    {
        guita = GameObject.Find(PlayerPrefs.GetString("nomeGuitarra" + PlayerPrefs.GetInt("guitarraEmUso")) + "PF").GetComponent<variaveisGuitarras>();
        tierGuita = guita.tier;

        // Tier 1 adds nothing; a tier outside 1 to 6 leaves pct at the value it last held.
        if (tierGuita == 1)
        {
            pct = 0;
        }
        else if (tierGuita == 2)
        {
            pct = 59;
        }
        else if (tierGuita == 3)
        {
            pct = 200;
        }
        else if (tierGuita == 4)
        {
            pct = 440;
        }
        else if (tierGuita == 5)
        {
            pct = 760;
        }
        else if (tierGuita == 6)
        {
            pct = 980;
        }

        iTween.MoveTo(GameObject.Find("BotaoTempo"), iTween.Hash("position", new Vector3(187, -500, 20), "time", 0.6f, "islocal", true));

        // The value under the store key is the current level; above 6, only the timer button move
        // above runs.
        if (PlayerPrefs.GetInt(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")) <= 6)
        {


            if (PlayerPrefs.GetInt(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")) <= 5)
            {
                // The star object named Estrela plus level+1 holds the next level's product data;
                // if it is absent, the offer is not filled in.
                if (GameObject.Find("Estrela" + (PlayerPrefs.GetInt(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")) + 1)))
                {
                    componente = GameObject.Find("Estrela" + (PlayerPrefs.GetInt(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")) + 1)).GetComponent<variaveisProdutos>();
                    if (componente.preco > 0)
                    {
                        // Results are written back onto the component. With preco 1000 at tier 2:
                        // 1000 + floor(1000*59/100) = 1590. Zero costs are skipped and stay zero,
                        // which the button layout below relies on.
                        componente.preco = componente.preco + Mathf.FloorToInt(componente.preco * pct / 100);
                    }

                    if (componente.estrelas > 0)
                    {
                        componente.estrelas = componente.estrelas + Mathf.FloorToInt(componente.estrelas * pct / 100);
                    }

                    componente.skill = componente.skill + Mathf.FloorToInt(componente.skill * pct / 100);


                    // BarraPoder's x scale is the guitar's own stat and BarraPoderExtra's is that
                    // stat plus the upgrade's gain, so the longer bar shows the increase. Other
                    // store names leave both bars unchanged.
                    switch (tipoUpgrade)
                    {
                        case "Captadores":
                            iTween.ScaleTo(GameObject.Find("BarraPoder"), iTween.Hash("scale", new Vector3(guita.som, 8, 1), "time", 0.6f));
                            iTween.ScaleTo(GameObject.Find("BarraPoderExtra"), iTween.Hash("scale", new Vector3(guita.som + componente.som, 8, 1), "time", 0.6f));
                            break;
                        case "Cordas":
                            iTween.ScaleTo(GameObject.Find("BarraPoder"), iTween.Hash("scale", new Vector3(guita.facilidade, 8, 1), "time", 0.6f));
                            iTween.ScaleTo(GameObject.Find("BarraPoderExtra"), iTween.Hash("scale", new Vector3(guita.facilidade + componente.facilidade, 8, 1), "time", 0.6f));
                            break;
                        case "Palhetas":
                            iTween.ScaleTo(GameObject.Find("BarraPoder"), iTween.Hash("scale", new Vector3(guita.precisao, 8, 1), "time", 0.6f));
                            iTween.ScaleTo(GameObject.Find("BarraPoderExtra"), iTween.Hash("scale", new Vector3(guita.precisao + componente.precisao, 8, 1), "time", 0.6f));
                            break;
                    }


                    GameObject.Find("BotaoCompraDinheiro").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.preco.ToString();
                    GameObject.Find("BotaoCompraEstrelas").transform.FindChild("Valor").GetComponentInChildren<UILabel>().text = componente.estrelas.ToString();

                    // A zero star cost shows only the money button at y 266, and a zero price only
                    // the star button. When both are set, stars take 266 and money 376.
                    if (componente.estrelas == 0)
                    {
                        iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position", new Vector3(187, 266, 20), "time", 0.4f, "islocal", true));
                    }
                    else if (componente.preco == 0)
                    {
                        iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position", new Vector3(187, 266, 20), "time", 0.4f, "islocal", true));
                    }
                    else
                    {
                        iTween.MoveTo(GameObject.Find("BotaoCompraEstrelas"), iTween.Hash("position", new Vector3(187, 266, 20), "time", 0.4f, "islocal", true));
                        iTween.MoveTo(GameObject.Find("BotaoCompraDinheiro"), iTween.Hash("position", new Vector3(187, 376, 20), "time", 0.4f, "islocal", true));
                    }

                    GameObject.Find("UpgradeTo").GetComponent<carregaTexto>().TextoDinamico("upgrades7");
                    // Appends the next level number to the localized upgrades7 text.
                    GameObject.Find("UpgradeTo").GetComponent<UILabel>().text += PlayerPrefs.GetInt(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")) + 1;
                }
            }


            else
            {
                // Reached only at level 6, where the upgrades8 text replaces the offer.
                GameObject.Find("UpgradeTo").GetComponent<carregaTexto>().TextoDinamico("upgrades8");
            }


            // Stars 1 through the current level are tinted opaque white; higher stars keep their
            // color.
            for (int i = 1; i <= PlayerPrefs.GetInt(tipoUpgrade.ToLower() + PlayerPrefs.GetInt("guitarraEmUso")); i++)
            {
                GameObject.Find("Estrela" + i).GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
            }

        }
    }
}
