/*
 * Routes a band-screen button click to a store scene. It sets minhaBanda on the telaLoading
 * component, picks qualFase from this button's own name, then starts that component's
 * carregaLoading coroutine.
 */
using UnityEngine;

public class botoesMinhaBanda : MonoBehaviour
{


    void OnClick()
    {
        GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().minhaBanda = 1;
        if (name == "BotaoVocal" || name == "BotaoBaixista" || name == "BotaoBaterista")
        {
            GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "LojaMusicos";
        }

        if (name == "BotaoAmplificador" || name == "BotaoBaixo" || name == "BotaoBateria" || name == "BotaoPedal")
        {
            GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "LojaInstrumentos";
        }

        if (name == "BotaoEmpresario" || name == "BotaoProdutor" || name == "BotaoRoadie")
        {
            GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().qualFase = "LojaManagers";
        }

        // A button name outside the three lists leaves qualFase at whatever value it already held.
        GameObject.Find("ObjTelaLoading").GetComponent<telaLoading>().StartCoroutine("carregaLoading");

    }
}
