/*
 * Plain data for one store product. tempoUpgrades reads its price, star cost, skill, and the som,
 * facilidade and precisao gains.
 */
using UnityEngine;

public class variaveisProdutos : MonoBehaviour
{
    public string id;
    public string tipo;
    public string nome;
    public string nomeJogo;

    public int preco;
    public int estrelas;
    public int tempo;

    //Guitarras
    public int estilo;
    public int som;
    public int precisao;
    public int facilidade;
    public int skill;

}
