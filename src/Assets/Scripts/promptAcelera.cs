using UnityEngine;

public class promptAcelera : MonoBehaviour {

	// preenchidos pelo PromptPadrao
	public string nome;
	public string tempo;
	public string tipo;
	
	int valor;
	
	/// <summary>
	/// tempo must parse as a float. E.g. "1000" seconds gives ceil(1.11) = 2 stars; "0" still gives
	/// 1.
	/// </summary>
	void Start()
	{
		// uma estrela a cada 15 minutos que faltam (no mínimo uma)
		valor = Mathf.Max(1, (int)Mathf.Ceil(float.Parse(tempo) / 900f));
		
		GameObject.Find("PrecoCompra").GetComponent<UILabel>().text = valor.ToString();
		
		foreach(compraAceleracao botao in gameObject.GetComponentsInChildren<compraAceleracao>(true))
		{
			botao.valor = valor;
			botao.produto = nome;
			botao.tipo = tipo;
		}
	}
}
